// Stand-in for Type.GetTypeFromProgID within the viewer's namespace Britetec.VidosLite, compiled
// into the viewer on Linux only. Why: Mono has no COM, and its Type.GetTypeFromProgID throws
// NotImplementedException ("Unmanaged activation is not supported"), so NetUtilVL could never
// create the firewall policy (HNetCfg.FwPolicy2). Declared in the namespace of its caller, this
// "Type" takes the place of System.Type there without a change to the caller's file: a ProgID is
// found on the managed stand-in class that carries it as [ProgId] (stubs/NetFw), and any other
// ProgID goes to the framework as before.
using System.Reflection;
using System.Runtime.InteropServices;

namespace Britetec.VidosLite
{
    internal static class Type
    {
        public static System.Type GetTypeFromProgID(string progID)
        {
            foreach (System.Type type in Assembly.GetExecutingAssembly().GetTypes())
            {
                ProgIdAttribute attribute = (ProgIdAttribute)System.Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                if (attribute != null && attribute.Value == progID)
                    return type;
            }
            return System.Type.GetTypeFromProgID(progID);
        }
    }
}
