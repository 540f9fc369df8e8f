/*
 * Creates a borderless, zero-size window with a label, attached to a given parent handle, and
 * closes it after a timeout in milliseconds. A one-shot System.Threading.Timer fires on a pool
 * thread. Its callback moves to the UI thread before closing the form and disposing the timer.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace Galdedor.DesktopUI
{
    public class AutoClosingMessageBox : Form
    {
        private System.Threading.Timer _timeoutTimer;
        private string _caption;
        private IntPtr _parentWindowHandle;

        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int width, int height, uint flags);

        private AutoClosingMessageBox(string text, string caption, int timeout, IntPtr parentWindowHandle)
        {
            _caption = caption;
            // Must be set before Show, because CreateParams reads it when the window handle is
            // created.
            _parentWindowHandle = parentWindowHandle;
            //Timeout is the amount of time before the window closes
            _timeoutTimer = new System.Threading.Timer(OnTimerElapsed, null, timeout, Timeout.Infinite);
            {
                this.Text = caption;
                FormBorderStyle = FormBorderStyle.None;

                StartPosition = FormStartPosition.Manual;

                this.Size = new Size(0, 0);
                Label label = new Label { Text = text, AutoSize = true, Location = new Point(10, 10) };
                this.Controls.Add(label);

                // Show creates the handle, which is why the parent must already be set. The
                // SetWindowPos call below then places the window just after the parent in z-order.
                Show();

                //hide as fast as possible as siting at 0,0 gets wierd on windows
                Hide();

                //place it relative to the window that is passed in
                SetWindowPos(this.Handle, _parentWindowHandle, 0, 0, 0, 0, 0x0013);
            }
        }
        /// <summary>
        /// No reference to the form is kept or returned; the timer alone ends its life.
        /// </summary>
        public static void Show(string text, string caption, int timeout, IntPtr parentWindowHandle)
        {
            new AutoClosingMessageBox(text, caption, timeout, parentWindowHandle);
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Hands the given window handle to window creation as the parent.
                cp.Parent = _parentWindowHandle;
                return cp;
            }
        }
        void OnTimerElapsed(object state)
        {
            // Runs on a thread-pool thread, so the close is marshalled to the UI thread that owns
            // the form. Invoke blocks until it finishes.
            this.Invoke(new Action(OnTimerElapsedOnUiThread));
        }

        void OnTimerElapsedOnUiThread()
        {

            Close();
            _timeoutTimer.Dispose();
        }
    }
}
