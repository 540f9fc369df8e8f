namespace eEASDesktopUserControl
{
    /// <summary>
    /// The text the About window puts before the program's version.
    /// </summary>
    public static class VersionNumber
    {
        public const string VERSION_NUMBER = "Version";
    }
}
