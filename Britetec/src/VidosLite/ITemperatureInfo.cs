namespace Britetec.VidosLite
{
    /// <summary>
    /// Abstract interface for getting device temperature information.
    /// The actual implementation is platform dependent.
    /// </summary>
    public class ITemperatureInfo
    {
        // methods ---------------------------------------------------------------------

        /// <summary>
        /// Raises the ThermalOverloadChanged event.
        /// </summary>
        protected void FireThermalOverloadChanged(bool overload)
        {
            if (ThermalOverloadChanged != null)
                ThermalOverloadChanged(overload);
        }

        // properties ------------------------------------------------------------------

        /// <summary>
        /// Returns true while the device is too hot for full decoding.
        /// </summary>
        public virtual bool ThermalOverload
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the temperature in centigrade; -273 means no valid reading.
        /// </summary>
        public virtual int Temperature
        {
            get { return -273; }
        }

        /// <summary>
        /// Overrides the true temperature (for testing only).
        /// </summary>
        public virtual int TemperatureOverride
        {
            set { }
        }

        /// <summary>
        /// Returns the readings of all sensors, if the device has more than one.
        /// </summary>
        public virtual int[] AllTemperatures
        {
            get { return new int[0]; }
        }

        // constants -------------------------------------------------------------------

        public delegate void ThermalOverloadChangedDelegate(bool overload);

        // events ----------------------------------------------------------------------

        public event ThermalOverloadChangedDelegate ThermalOverloadChanged; // thermal overload state changed
    }
}
