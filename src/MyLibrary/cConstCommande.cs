namespace MyLibrary
{
    /// <summary>
    /// The separator of the fields of a connection entry and the messages of the connection dialog.
    /// </summary>
    public static class cConstCommande
    {
        /// <summary>Never found in connection strings, file paths or "User Name: =>x" fields.</summary>
        public const string SEPARATEUR = "¤";
        public const string ERR = "Erreur : ";
        public const string ERRCHARGEMENT = "Erreur de chargement : ";
        public const string ERREURSAUVE = "Erreur de sauvegarde : ";
        public const string ERREURCHARGEMENT = "Erreur de chargement";
    }
}
