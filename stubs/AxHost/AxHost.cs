// Stand-in for System.Windows.Forms.AxHost, compiled into AxInterop.EvleDex on Linux only, where it
// shadows Mono's (warning CS0436). Why: Mono's AxHost never creates an ActiveX control: GetOcx() is
// null, CreateHandle throws NotSupportedException and ConnectionPointCookie throws
// NotImplementedException, so no wrapper of AxEvleDex could be shown or raise an event.
// This one derives from Control. When its handle is created it makes the control's stand-in: the
// class in the loaded assemblies that carries [Guid(clsid)] and is not a ComImport (the managed SDK
// stand-ins), then calls AttachInterfaces() and CreateSink(). ConnectionPointCookie joins the sink's
// methods to the stand-in's C# events of the same name (the _IXEvents_Event interfaces). The stand-in
// paints the picture if it has a public Paint(Graphics, Rectangle); else only the background shows.
// The mouse messages of the window (WM_MOUSEMOVE to WM_MOUSEWHEEL) go to its public
// MouseMessage(int msg, IntPtr wParam, IntPtr lParam) if it has one, as an ActiveX control's own
// window gets them.
// Fonts and pictures reach the stand-in wrapped in a stdole.IFontDisp / IPictureDisp object.
// With no stand-in for the CLSID, GetOcx() stays null and the wrappers throw
// InvalidActiveXStateException, as they do when a control can't be created.
// Only the members that the wrappers use are here.
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
    public abstract class AxHost : Control
    {
        private readonly Guid clsid;
        private object ocx;

        protected AxHost(string clsid)
        {
            this.clsid = new Guid(clsid);
        }

        public object GetOcx()
        {
            return ocx;
        }

        protected bool PropsValid()
        {
            return ocx != null;
        }

        protected virtual void AttachInterfaces()
        {
        }

        protected virtual void CreateSink()
        {
        }

        protected virtual void DetachSink()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Type standIn = ocx == null ? FindStandIn(clsid) : null;
            if (standIn != null)
            {
                ocx = Activator.CreateInstance(standIn);
                AttachInterfaces();
                CreateSink();
            }
        }

        private static Type FindStandIn(Guid clsid)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || assembly.GlobalAssemblyCache)
                    continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException ex) { types = ex.Types; }
                foreach (Type type in types)
                {
                    if (type == null || !type.IsClass || type.IsAbstract || type.IsImport)
                        continue;
                    GuidAttribute guid = (GuidAttribute)Attribute.GetCustomAttribute(type, typeof(GuidAttribute), false);
                    if (guid != null && new Guid(guid.Value) == clsid)
                        return type;
                }
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            MethodInfo paint = ocx?.GetType().GetMethod("Paint", new[] { typeof(Graphics), typeof(Rectangle) });
            if (paint != null)
                paint.Invoke(ocx, new object[] { e.Graphics, ClientRectangle });
            else
                base.OnPaint(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg >= 0x200 && m.Msg <= 0x20A)
                ocx?.GetType().GetMethod("MouseMessage", new[] { typeof(int), typeof(IntPtr), typeof(IntPtr) })?.Invoke(ocx, new object[] { m.Msg, m.WParam, m.LParam });
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ocx != null)
            {
                DetachSink();
                (ocx as IDisposable)?.Dispose();
                ocx = null;
            }
            base.Dispose(disposing);
        }

        protected static Color GetColorFromOleColor(uint color)
        {
            return ColorTranslator.FromOle((int)color);
        }

        protected static uint GetOleColorFromColor(Color color)
        {
            return (uint)ColorTranslator.ToOle(color);
        }

        protected static Font GetFontFromIFont(object font)
        {
            return (font as OleValue)?.Value as Font;
        }

        protected static object GetIFontFromFont(Font font)
        {
            return font == null ? null : new OleValue(font);
        }

        protected static Image GetPictureFromIPicture(object picture)
        {
            return (picture as OleValue)?.Value as Image;
        }

        protected static object GetIPictureFromPicture(Image image)
        {
            return image == null ? null : new OleValue(image);
        }

        /// <summary>
        /// Carries a Font or an Image where the wrappers cast to stdole.IFontDisp / IPictureDisp.
        /// </summary>
        private sealed class OleValue : stdole.IFontDisp, stdole.IPictureDisp
        {
            public OleValue(object value)
            {
                Value = value;
            }

            public object Value { get; }
        }

        [AttributeUsage(AttributeTargets.Class, Inherited = false)]
        public sealed class ClsidAttribute : Attribute
        {
            public ClsidAttribute(string clsid)
            {
                Value = clsid;
            }

            public string Value { get; }
        }

        public enum ActiveXInvokeKind
        {
            MethodInvoke,
            PropertyGet,
            PropertySet
        }

        public class InvalidActiveXStateException : Exception
        {
            public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
                : base(kind + " of '" + name + "' needs the ActiveX control, which has not been created.")
            {
            }
        }

        /// <summary>
        /// Joins each method of the event interface, as the sink implements it, to the source's event
        /// of the same name; Disconnect removes them again.
        /// </summary>
        public class ConnectionPointCookie
        {
            private readonly object source;
            private readonly List<KeyValuePair<EventInfo, Delegate>> joined = new List<KeyValuePair<EventInfo, Delegate>>();

            public ConnectionPointCookie(object source, object sink, Type eventInterface)
            {
                if (source == null)
                    throw new ArgumentNullException(nameof(source));
                this.source = source;
                List<Type> sourceTypes = new List<Type>(source.GetType().GetInterfaces());
                sourceTypes.Insert(0, source.GetType());
                InterfaceMapping map = sink.GetType().GetInterfaceMap(eventInterface);
                for (int i = 0; i < map.InterfaceMethods.Length; i++)
                {
                    foreach (Type type in sourceTypes)
                    {
                        EventInfo ev = type.GetEvent(map.InterfaceMethods[i].Name);
                        Delegate handler = ev == null ? null : Delegate.CreateDelegate(ev.EventHandlerType, sink, map.TargetMethods[i], false);
                        if (handler == null)
                            continue;
                        ev.AddEventHandler(source, handler);
                        joined.Add(new KeyValuePair<EventInfo, Delegate>(ev, handler));
                        break;
                    }
                }
            }

            public void Disconnect()
            {
                foreach (KeyValuePair<EventInfo, Delegate> pair in joined)
                    pair.Key.RemoveEventHandler(source, pair.Value);
                joined.Clear();
            }
        }
    }
}
