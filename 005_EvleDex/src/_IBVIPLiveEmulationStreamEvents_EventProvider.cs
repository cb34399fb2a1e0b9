using System;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    internal sealed partial class _IBVIPLiveEmulationStreamEvents_EventProvider : _IBVIPLiveEmulationStreamEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so this provider does not keep the source object alive; Init fails if the
        /// target has already been collected.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface identified by the GUID below; the
        /// sink list starts empty here.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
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

        /// <summary>
        /// The argument must implement IConnectionPointContainer, otherwise the cast throws before
        /// any field is set.
        /// </summary>
        public _IBVIPLiveEmulationStreamEvents_EventProvider(object A_1)
        {
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) A_1, false);
        }

        /// <summary>
        /// Runs the same cleanup as finalization, then suppresses the finalizer so it does not run
        /// a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
