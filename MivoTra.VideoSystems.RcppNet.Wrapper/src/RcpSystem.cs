/*
 * Static entry point to system-wide settings, forwarding to one RcpSystemImpl created at type
 * initialisation. It also holds the callback registry used for native calls. pushCallback boxes a
 * handler and its context into a GCHandle whose IntPtr travels through native code as an opaque
 * key. popCallback recovers them from that key, and either freeCallback or popCallback releases
 * the handle.
 */
using System;
using MivoTra.VideoSystems.RcppNet.Abstractions;
using System.Runtime.InteropServices;
using MivoTra.VideoSystems.RcppNet.Wrapper.Detail;

namespace MivoTra.VideoSystems.RcppNet.Wrapper
{
    public class RcpSystem
    {
        private static RcpSystemImpl s_instance = CreateDefaultInstance();

        private static RcpSystemImpl CreateDefaultInstance()
        {
            return new RcpSystemImpl();
        }

        // make the default constructor
        // private so that it is not invoked accidentally
        private RcpSystem() { }

        public static string getName()
        {
            return s_instance.getName(); 
        }

        public static int setLoggingDirectory(string path)
        { 
            return s_instance.setLoggingDirectory(path); 
        }

        public static int setLoggingRetentionTime(int days)
        {
            return s_instance.setLoggingRetentionTime(days);
        }

        public static int setLoggingFilter(string path)
        { 
            return s_instance.setLoggingFilter(path); 
        }

        public static void terminate()
        { 
            s_instance.terminate(); 
        }

        /// <summary>
        /// The key must come from pushCallback and be freed only once; after Free it no longer
        /// names a live handle.
        /// </summary>
        public static void freeCallback(IntPtr key)
        {
            GCHandle gcHandle = GCHandle.FromIntPtr(key);
            gcHandle.Free();
        }

        public static int setOption(int option, byte[] data)
        {
            return s_instance.setOption((SystemOption)option, data);
        }

        public static int getInfo(int info)
        {
            return s_instance.getInfo((SystemInfo)info);
        }

        /// <summary>
        /// The GCHandle keeps the entry reachable while native code is the only holder of the key.
        /// </summary>
        internal static IntPtr pushCallback(ResponseHandler cb, Object @object, bool keep)
        {
            CallbackListEntry entry = new CallbackListEntry(cb, @object, keep);

            GCHandle gcHandle = GCHandle.Alloc(entry);
            return (IntPtr)gcHandle;
        }

        /// <summary>
        /// The handle is freed only when neither this call's keep nor the entry's keep is set. An
        /// entry pushed with keep true, as triggerScan does, survives every pop until freeCallback.
        /// A null target leaves cb and object unchanged.
        /// </summary>
        internal static unsafe void popCallback(IntPtr key, ref ResponseHandler cb, ref Object @object, bool keep)
        {
            var handle = GCHandle.FromIntPtr(key);

            var cbEntry = (CallbackListEntry)handle.Target;
            if (cbEntry != null)
            {
                cb = cbEntry.callback;
                @object = cbEntry.@object;
                if (!keep && !cbEntry.keep)
                {
                    handle.Free();
                }
            }
        }
    }
}
