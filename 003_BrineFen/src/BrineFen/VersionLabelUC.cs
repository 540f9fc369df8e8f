using System.Windows.Forms;

namespace BrineFen
{
    /// <summary>
    /// A label that shows the running program's version after a prefix, e.g. "Version #1.0.0.0".
    /// </summary>
    public class VersionLabelUC : Label
    {
        private string mVersionPrefix = string.Empty;

        public string VersionPrefix
        {
            get { return mVersionPrefix; }
            set { mVersionPrefix = value; }
        }

        /// <summary>
        /// Sets the text to the prefix followed by the product version of the program that runs.
        /// </summary>
        public void SetVersionNumber()
        {
            Text = VersionPrefix + Application.ProductVersion;
        }
    }
}
