/// <summary>
/// Stands in for the table of the strings this product keeps hidden. It returns a placeholder
/// built from the number, not the hidden text, so each call site still gets a distinct name.
/// </summary>
internal static class StringTable
{
    public static string ov(int id)
    {
        return "ov" + id.ToString();
    }
}
