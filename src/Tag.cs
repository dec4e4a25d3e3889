/// <summary>
/// Holds tag names as static strings, one per field.
/// </summary>
public static class Tag
{
    public static string Level = "Level";
    public static string Ground = "Ground";
    public static string Destination = "Destination";
}
