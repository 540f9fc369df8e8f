using System.Drawing;
using System.Windows.Forms;

namespace Galdedor.DesktopUI
{
    public static class MonitorHelper
    {
        /// <summary>
        /// The part of the screen that windows may use: its bounds less the task bar and docked
        /// bars.
        /// </summary>
        public static Rectangle GetScreenWorkingArea(Screen screen)
        {
            return screen.WorkingArea;
        }
    }
}
