using System.Globalization;

/// <summary>
/// The hidden-string table: each id stands for a string that is not shipped, so an id gives back
/// its own digits.
/// </summary>
internal static class ResourceStrings
{
    public static string GetString(int id) { return id.ToString(CultureInfo.InvariantCulture); }
    public static string wg(int id) { return GetString(id); }
}
