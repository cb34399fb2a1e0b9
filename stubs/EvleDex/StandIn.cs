// Stand-in for the video SDK (EvleDex): helpers shared by its classes in this folder. Why: the SDK is
// a native COM server and ActiveX control that is not in the tree; under Mono `new` of a ComImport
// class throws and AxHost never creates a control, so on Linux these managed classes take its place.
using System;
using System.Threading;

namespace EvleDex
{
    internal static class StandIn
    {
        /// <summary>
        /// Thrown by the members that the program does not reach.
        /// </summary>
        internal static Exception Absent()
        {
            return new NotImplementedException("The video SDK stand-in does not have this member.");
        }

        /// <summary>
        /// Runs an event later on the caller's context (the UI thread under a message loop, else the
        /// thread pool), as the SDK's events arrive after the call that caused them has returned. A
        /// caller on an STA thread gets them through that thread's message loop, as from a COM object
        /// created there, also before the thread has a control (Mono's loop then has a plain context).
        /// </summary>
        internal static void Later(Action raise)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA && !(context is System.Windows.Forms.WindowsFormsSynchronizationContext))
                context = new System.Windows.Forms.WindowsFormsSynchronizationContext();
            (context ?? new SynchronizationContext()).Post(_ => raise(), null);
        }
    }
}
