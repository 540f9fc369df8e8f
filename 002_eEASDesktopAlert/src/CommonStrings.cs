/// <summary>
/// Texts the windows share. In the copyright, the marker before THIS_YEAR becomes the year.
/// </summary>
public static class CommonStrings
{
    public static string CopyrightText()
    {
        return "Copyright \u00a9 2007-" + (char)25600 + "THIS_YEAR. All rights reserved.";
    }

    public static string UnitConnect()
    {
        return "Connected to";
    }
}
