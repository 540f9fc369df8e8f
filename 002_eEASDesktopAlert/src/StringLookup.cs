/// <summary>
/// Stands in for the lookup of the strings this product keeps hidden. It returns a placeholder
/// built from the number, not the hidden text, so each call site still gets a distinct name.
/// </summary>
internal static class StringLookup
{
    public static string zt(int id)
    {
        return "zt" + id.ToString();
    }
}
