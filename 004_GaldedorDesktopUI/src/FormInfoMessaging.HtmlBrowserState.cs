using System;
using System.Threading;
using System.Windows.Forms;

namespace Galdedor.DesktopUI
{
    public partial class FormInfoMessaging
    {
        private sealed partial class HtmlBrowserState
        {
            /// <summary>
            /// Runs on a pool thread: checks on the form's thread, every 100 ms for up to ten
            /// seconds, whether the browser has finished loading, then repaints the form so the
            /// page shows.
            /// </summary>
            public void WaitForDocument()
            {
                try
                {
                    for (int i = 0; i < 100 && !OwnerForm.IsDisposed; i++)
                    {
                        if ((bool)OwnerForm.Invoke(new Func<bool>(() => browser.ReadyState == WebBrowserReadyState.Complete)))
                        {
                            OwnerForm.BeginInvoke(new Action(OwnerForm.Refresh));
                            return;
                        }
                        Thread.Sleep(100);
                    }
                    log.Warn("WaitForDocument: the page did not finish loading");
                }
                catch (Exception err)
                {
                    log.Warn("WaitForDocument: " + err.Message);
                }
            }
        }
    }
}
