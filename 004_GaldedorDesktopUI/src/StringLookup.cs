namespace Galdedor.DesktopUI
{
    /// <summary>
    /// The part's string table is not in the tree: each lookup gives a placeholder naming its
    /// index, never the hidden text.
    /// </summary>
    internal static class StringLookup
    {
        public static string js(int index)
        {
            return "js" + index;
        }
    }
}
