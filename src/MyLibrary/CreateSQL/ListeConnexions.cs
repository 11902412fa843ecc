using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace MyLibrary.CreateSQL;

/// <summary>
///     The connections of the workbench, as TypeConnecter makes them.
/// </summary>
public class ListeConnexions : List<ConnexionSQL>
{
    private static readonly XmlSerializer Serializer = new(typeof(List<ConnexionSQL>));

    /// <summary>The list as XML text.</summary>
    public string serialiserString()
    {
        using var writer = new StringWriter();
        Serializer.Serialize(writer, new List<ConnexionSQL>(this));
        return writer.ToString();
    }

    /// <summary>Reads XML text written by serialiserString() back into the list.</summary>
    public void serialiserString(string xml)
    {
        using var reader = new StringReader(xml);
        Clear();
        AddRange((List<ConnexionSQL>)Serializer.Deserialize(reader));
    }
}

/// <summary>
///     The word that the manager's methods return on success.
/// </summary>
public static class Erreur
{
    public const string No = "Ok";
}
