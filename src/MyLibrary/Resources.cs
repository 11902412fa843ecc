using System.Drawing;

namespace MyLibrary.CreateSQL
{
    /// <summary>
    /// The builders' button and cell images: blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap copie => new Bitmap(16, 16);
        internal static Bitmap moins => new Bitmap(16, 16);
        internal static Bitmap coche => new Bitmap(16, 16);
        internal static Bitmap annuler => new Bitmap(16, 16);
        internal static Bitmap modifier => new Bitmap(16, 16);
        internal static Bitmap supprimer => new Bitmap(16, 16);
        internal static Bitmap ajouter => new Bitmap(16, 16);
    }
}

namespace MyLibrary.Properties
{
    /// <summary>
    /// The insert builder's filter-row images: blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap PlusGreen => new Bitmap(16, 16);
        internal static Bitmap MinusRed => new Bitmap(16, 16);
    }
}
