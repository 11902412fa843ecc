namespace MyLibrary.CreateSQL;

/// <summary>
///     Represents a filter used in SQL queries.
/// </summary>
public struct FiltreSQL
{
    /// <summary>
    /// Field, operator, value and type are stored as plain strings.
    /// </summary>
    public string Champ;
    public string Operateur;
    public string Valeur;
    public string Type;

    public FiltreSQL(string champ, string op, string val, string type)
    {
        Champ = champ;
        Operateur = op;
        Valeur = val;
        Type = type;
    }
}
