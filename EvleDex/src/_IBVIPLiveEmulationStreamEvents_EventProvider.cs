/*
 * Connects .NET code to a COM event source through a connection point. The constructor keeps only
 * a weak reference to the source's IConnectionPointContainer. Init asks that container for the
 * connection point of one event interface, named by a fixed interface ID, and starts an empty list
 * of sink helpers. Each helper carries a cookie. Cleanup passes every cookie to Unadvise and then
 * releases the connection point. Dispose runs that cleanup at once, and the finalizer runs it
 * otherwise.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    internal sealed partial class _IBVIPLiveEmulationStreamEvents_EventProvider : _IBVIPLiveEmulationStreamEvents_Event, IDisposable
    {
        /// <summary>
        /// The reference is weak, so the provider does not keep the source alive. Init must run
        /// while the source still exists: a collected target reads as null, and the call made on it
        /// then throws.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Every entry must be a _IBVIPLiveEmulationStreamEvents_SinkHelper, since cleanup casts
        /// each element to that type to read its cookie.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint pCP = null;
            // The interface ID of the event interface whose connection point Init requests; the
            // container returns that point through pCP.
            Guid iid = new Guid(new byte[16]
      {
        (byte) 248,
        (byte) 92,
        (byte) 111,
        (byte) 123,
        (byte) 123,
        (byte) 249,
        (byte) 195,
        (byte) 66,
        (byte) 190,
        (byte) 50,
        (byte) 176,
        (byte) 232,
        (byte) 114,
        (byte) 113,
        (byte) 197,
        (byte) 185
      });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref iid, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public _IBVIPLiveEmulationStreamEvents_EventProvider(object connectionPointContainer)
        {
            // The cast runs here, so an object that is not a connection point container fails at
            // construction rather than later in Init.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) connectionPointContainer, false);
        }

        public void Dispose()
        {
            // C# cannot call a finalizer directly, so reflection runs its body now;
            // SuppressFinalize then stops the collector from queuing the same cleanup.
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink still attached and releases the connection point, leaving the
        /// provider as the last remove does. Dispose runs it at once, the collector otherwise.
        /// </summary>
        ~_IBVIPLiveEmulationStreamEvents_EventProvider()
        {
            // The lock keeps cleanup from interleaving with any other section locked on this
            // instance.
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                        {
                            this.m_ConnectionPoint.Unadvise(((_IBVIPLiveEmulationStreamEvents_SinkHelper)this.m_aEventSinkHelpers[i]).m_dwCookie);
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        // With the connection point null, a second cleanup (Dispose followed by
                        // the finalizer) skips everything through the null check.
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
                // A finalizer must not throw; a sink the source already dropped is left as it is.
                catch (Exception)
                {
                }
            }
        }
    }
}
