namespace MyLibrary.CreateSQL;

/// <summary>
///     Represents a SQL function.
/// </summary>
public struct FonctionSQL
{
    /// <summary>
    /// Function name and the column it applies to, kept as text.
    /// </summary>
    public string Nom;
    public string Champ;

    /// <summary>
    ///     Initializes a new instance of the FonctionSQL class.
    /// </summary>
    /// <param name="nom">The name of the function.</param>
    /// <param name="champ">The column name used in the function.</param>
    public FonctionSQL(string nom, string champ)
    {
        Nom = nom;
        Champ = champ;
    }
}
