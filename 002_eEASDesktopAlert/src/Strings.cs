/// <summary>
/// Texts of the About window.
/// </summary>
public static class Strings
{
    public static string Server()
    {
        return "Server:";
    }

    public static string NoIP()
    {
        return "No server address";
    }

    public static string About()
    {
        return " - About";
    }
}
