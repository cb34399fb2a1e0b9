/*
 * Hosts the ActiveX class behind EvleDex.IBVIPReplayStream in AxHost and fetches that interface on
 * attach; it exposes no properties or methods of its own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxEvleDex
{
    [DesignTimeVisible(true), AxHost.Clsid("{812712e0-f540-4442-8686-e72f84efb322}")]
    public class AxBVIPReplayStream : AxHost
    {
        private EvleDex.IBVIPReplayStream ocx;

        public AxBVIPReplayStream() : base("812712e0-f540-4442-8686-e72f84efb322")
        {
        }

        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (EvleDex.IBVIPReplayStream)GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}
