/*
 * Hosts an ActiveX stream item provider in AxHost and connects its _IBVIPStreamItemProviderEvents
 * connection point to an AxBVIPStreamItemProviderEventMulticaster. AttachInterfaces stores the
 * interface, CreateSink advises the sink and keeps the cookie, and DetachSink disconnects it. A
 * failure in any of these steps is swallowed and leaves the affected field null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxEvleDex
{
    [AxHost.Clsid("{e9866109-e1db-48e0-b98d-f83d5ae89b09}"), DesignTimeVisible(true)]
    public class AxBVIPStreamItemProvider : AxHost
    {
        private EvleDex.IBVIPStreamItemProvider ocx;
        private AxBVIPStreamItemProviderEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;

        public AxBVIPStreamItemProvider() : base("e9866109-e1db-48e0-b98d-f83d5ae89b09")
        {
        }

        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxBVIPStreamItemProviderEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(EvleDex._IBVIPStreamItemProviderEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// If CreateSink never produced a cookie, the resulting exception is caught here so
        /// teardown can continue.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IBVIPStreamItemProvider)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}
