using Newtonsoft.Json;

/// <summary>
/// Maps persona indexes 0–4 to role names and to styles, and role names back to indexes. For
/// example, GetType(3) gives "Taffy", GetStyle(3) gives "affectionate" and GetIndex("Taffy") gives
/// 3. Any index or name outside the five falls back to index 0, Ainsley and "playful".
/// </summary>
public static class PersonaCatalog
{
    public const string Ainsley = "Ainsley";
    public const string Lacey = "Lacey";
    public const string Beatrice = "Beatrice";
    public const string Taffy = "Taffy";
    public const string Quinn = "Quinn";

    public static string GetType(int type)
    {
        switch (type)
        {
            case 0:
                return Ainsley;
            case 1:
                return Lacey;
            case 2:
                return Beatrice;
            case 3:
                return Taffy;
            case 4:
                return Quinn;

            default:
                return Ainsley;
        }
    }

    /// <summary>
    /// Matching is exact and case-sensitive; "taffy" returns 0.
    /// </summary>
    public static int GetIndex(string type)
    {
        switch (type)
        {
            case Ainsley:
                return 0;
            case Lacey:
                return 1;
            case Beatrice:
                return 2;
            case Taffy:
                return 3;
            case Quinn:
                return 4;

            default:
                return 0;
        }
    }

    /// <summary>
    /// Style sent alongside the role in chat requests; keep its order aligned with GetType.
    /// </summary>
    public static string GetStyle(int type)
    {
        switch (type)
        {
            case 0:
                return "playful";
            case 1:
                return "nurturing";
            case 2:
                return "confident";
            case 3:
                return "affectionate";
            case 4:
                return "reserved";
            default:
                return "playful";
        }
    }
}
