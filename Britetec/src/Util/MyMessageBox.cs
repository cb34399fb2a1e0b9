using System;
using System.Drawing;
using System.Windows.Forms;

namespace Britetec.Util
{
    /// <summary>
    /// A message box that closes itself after a timeout, so an unattended device is not left
    /// waiting for an operator. It shows DefaultIcon as its window icon.
    /// </summary>
    public class MyMessageBox : Form
    {
        /// <summary>
        /// Window icon of all message boxes (the application icon).
        /// </summary>
        public static Icon DefaultIcon { get; set; }

        /// <summary>
        /// Shows the message modally. Returns the button pressed, or DialogResult.None when the box
        /// closed itself after timeoutS seconds (a timeout of zero or less never closes it).
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, Icon icon, int timeoutS)
        {
            using (MyMessageBox box = new MyMessageBox(text, caption, buttons, icon ?? DefaultIcon, timeoutS))
            {
                DialogResult result = box.ShowDialog();
                return box.m_timedOut ? DialogResult.None : result;
            }
        }

        protected MyMessageBox(string text, string caption, MessageBoxButtons buttons, Icon icon, int timeoutS)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            if (icon != null)
                Icon = icon;
            else
                ShowIcon = false;

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.AutoSize = true;
            buttonPanel.Dock = DockStyle.Bottom;
            foreach (DialogResult result in GetResults(buttons))
            {
                Button button = new Button();
                button.Text = result.ToString();
                button.DialogResult = result;
                buttonPanel.Controls.Add(button);
                if (CancelButton == null)
                    CancelButton = button;
                AcceptButton = button;
            }

            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Padding = new Padding(12);
            label.Dock = DockStyle.Fill;

            Controls.Add(label);
            Controls.Add(buttonPanel);

            if (timeoutS > 0)
            {
                m_timer = new Timer();
                m_timer.Interval = timeoutS * 1000;
                m_timer.Tick += (sender, e) => { m_timer.Stop(); m_timedOut = true; Close(); };
                m_timer.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_timer != null)
                m_timer.Dispose();
            base.Dispose(disposing);
        }

        static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            // The buttons are added right to left, so the last entry is shown first.
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
                default: return new[] { DialogResult.OK };
            }
        }

        // attributes ------------------------------------------------------------------

        Timer m_timer;
        bool m_timedOut = false;
    }
}
