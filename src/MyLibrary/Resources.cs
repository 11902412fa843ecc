using System.Drawing;

namespace MyLibrary.CreateSQL
{
    /// <summary>
    /// The builders' button and cell images: blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static readonly Bitmap copie = new Bitmap(16, 16);
        internal static readonly Bitmap moins = new Bitmap(16, 16);
        internal static readonly Bitmap coche = new Bitmap(16, 16);
        internal static readonly Bitmap annuler = new Bitmap(16, 16);
        internal static readonly Bitmap modifier = new Bitmap(16, 16);
        internal static readonly Bitmap supprimer = new Bitmap(16, 16);
        internal static readonly Bitmap ajouter = new Bitmap(16, 16);
    }
}
