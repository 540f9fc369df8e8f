// Stand-in for the context menu bar of the DotNetBar control suite (DevComponents.DotNetBar), which
// no registry serves. In the suite it is a holder of popup menus that shows nothing itself; this
// project gives it no menus, so it only keeps the settings the designer code makes and stays
// hidden.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ContextMenuBar : Control, ISupportInitialize
    {
        public ContextMenuBar()
        {
            Visible = false;
        }

        public bool AntiAlias { get; set; }

        public eDockSide DockSide { get; set; }

        public bool Stretch { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
