namespace Britetec.VidosLite
{
    /// <summary>
    /// Abstract interface for getting system memory information. 
    /// The actual implementation is platform dependent.
    /// </summary>
    public class IMemoryInfo
    {
        // methods ---------------------------------------------------------------------

        /// <summary>
        /// Raises the MemoryOverloadChanged event.
        /// </summary>
        protected void FireMemoryOverloadChanged(bool overload)
        {
            // Testing the event for null skips the call when no handler is attached; a handler
            // removed on another thread between test and call is not guarded against.
            if (MemoryOverloadChanged != null)
                MemoryOverloadChanged(overload);
        }

        /// <summary>
        /// Raises the OutOfMemory event.
        /// </summary>
        protected void FireOutOfMemory(int memoryLoad)
        {
            if (OutOfMemory != null)
                OutOfMemory(memoryLoad);
        }

        // properties ------------------------------------------------------------------

        /// <summary>
        /// Returns true if the system uses most of its memory and new memory allocations may fail.
        /// </summary>
        public virtual bool MemoryOverload
        {
            // The base reports no overload; a platform implementation overrides this and raises
            // MemoryOverloadChanged when the state flips.
            get { return false; }
        }

        /// <summary>
        /// Returns the percentage of issued memory in regard of the maximum physical memory.
        /// Values of more than 100% mean that the system is not able to provide the demanded amount of memory.
        /// </summary>
        public virtual int MemoryLoadInPercent
        {
            // The base always reports zero load, so callers see no pressure unless a subclass
            // supplies real figures.
            get { return 0; }
        }

        /// <summary>
        /// Returns the peak percentage of issued memory in regard of the maximum physical memory.
        /// Values of more than 100% mean that the system is not able to provide the demanded amount of memory.
        /// </summary>
        public virtual int PeakMemoryLoadInPercent
        {
            get { return 0; }
        }

        /// <summary>
        /// Overrides the true memory load (for testing only).
        /// </summary>
        public virtual int MemoryLoadOverride
        {
            // The setter is empty here, so an override value has no effect unless a subclass
            // stores and uses it.
            set { }
        }

        // constants -------------------------------------------------------------------

        public delegate void MemoryOverloadChangedDelegate(bool overload);
        /// <summary>
        /// The load passed is a percentage of physical memory and may exceed 100 when demand cannot
        /// be met.
        /// </summary>
        public delegate void OutOfMemoryDelegate(int memoryLoad);

        // events ----------------------------------------------------------------------

        public event MemoryOverloadChangedDelegate MemoryOverloadChanged; // memory overload state changed
        public event OutOfMemoryDelegate OutOfMemory;                     // memory allocation failed
    }
}
