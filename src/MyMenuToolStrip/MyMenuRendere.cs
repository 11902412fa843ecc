/*
 * ToolStrip renderer that paints a selected menu item as a rounded rectangle. The fill is a
 * vertical gradient derived from the base R, G, B fields, and the outline uses StrokeColor.
 * DrawArc builds the outline path, GetColor lightens the base colour, and unselected items fall
 * back to the professional renderer. Item images are scaled to the item height while keeping their
 * aspect ratio.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drawing2D = System.Drawing.Drawing2D;

namespace MyMenuToolStrip
{
    public class MyMenuRendere : ToolStripProfessionalRenderer
    {
        // Couleur de base à partir de laquelle les couleurs sont atténuées
        private int R = 255;
        private int G = 214;
        private int B = 78;
        // Couleur de la bordure du menu
        public Color StrokeColor = Color.FromArgb(196, 177, 118);
        // Décalage en X de l'image du menu
        private int sLeft = 3;
        // Décalage en Y de l'image du menu
        private int sTop = 2;
        // Taille de l'image du menu
        private int sHeight = 0;
        /// <summary>
        /// Recomputed on every image draw; they carry no state between items.
        /// </summary>
        private int sWidth = 0;
        // Facteur pour les rayons arrondis des bords du menu
        private int RoundRadious = 6;

        /// <summary>
        /// Dessine l'item sélectionné
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected == true)
            {
                Graphics graph = e.Graphics;
                graph.SmoothingMode = Drawing2D.SmoothingMode.HighQuality;

                Drawing2D.GraphicsPath path = new Drawing2D.GraphicsPath();
                // DrawArc treats Width and Height as the right and bottom edges. A 100×22 item
                // gives rect (2,1,98,21), and the path spans x 2..98 and y 1..21.
                Rectangle rect = new Rectangle(2, 1, e.Item.Size.Width - 2, e.Item.Size.Height - 1);

                this.DrawArc(rect, path);

                // The two White ends are overridden once InterpolationColors is set.
                Drawing2D.LinearGradientBrush lgbItemBackground =
                    new Drawing2D.LinearGradientBrush(
                    rect,
                    Color.White,
                    Color.White,
                    Drawing2D.LinearGradientMode.Vertical);

                // With base (255,214,78), GetColor(0,50,100) gives (255,255,178) and
                // GetColor(0,0,30) gives (255,214,108). The top and bottom are pale, and the pure
                // base colour starts at 45% after a quick step from 40%.
                float[] relativeIntensities = { 0.0f, 0.4f, 0.45f, 1f };
                Color[] c = {
                    this.GetColor(0, 50, 100),
                    this.GetColor(0, 0, 30),
                    Color.FromArgb(R, G, B),
                    this.GetColor(0, 50, 100),
                    };
                Drawing2D.ColorBlend sRedBlend = new Drawing2D.ColorBlend();
                sRedBlend.Colors = c;
                sRedBlend.Positions = relativeIntensities;
                lgbItemBackground.InterpolationColors = sRedBlend;

                graph.FillPath(lgbItemBackground, path);
                using (Pen pen = new Pen(StrokeColor))
                    graph.DrawPath(pen, path);
                lgbItemBackground.Dispose();
                path.Dispose();

            }
            else
                base.OnRenderMenuItemBackground(e);
        }

        /// <summary>
        /// Dessine une image
        /// </summary>
        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            if (e.Image != null)
            {
                // A 22-pixel item gives a height of 18; a 16×16 image is then drawn 18 wide at
                // (3,2). A null image draws nothing, and the base renderer is not called.
                sHeight = e.Item.Height - (sTop * 2);
                sWidth = (Int32)(System.Convert.ToDouble(sHeight) / e.Image.Height * e.Image.Width);
                e.Graphics.DrawImage(e.Image, new Rectangle(sLeft, sTop, sWidth, sHeight));
            }
        }

        /// <summary>
        /// Dessin le cadre du menu en arrondie
        /// </summary>
        public void DrawArc(
            Rectangle re,
            Drawing2D.GraphicsPath pa)
        {
            int AR1 = this.RoundRadious;
            int AR2 = this.RoundRadious;
            int AR3 = this.RoundRadious;
            int AR4 = this.RoundRadious;

            // AddArc takes the bounding box, so RoundRadious is the corner ellipse's diameter; the
            // corners go top-left, top-right, bottom-right, bottom-left.
            pa.AddArc(re.X, re.Y, AR1, AR1, 180, 90);
            pa.AddArc(re.Width - AR2, re.Y, AR2, AR2, 270, 90);
            pa.AddArc(re.Width - AR4, re.Height - AR4, AR4, AR4, 0, 90);
            pa.AddArc(re.X, re.Height - AR3, AR3, AR3, 90, 90);
            pa.CloseFigure();
        }
        /// <summary>
        /// Décalage de couleur depuis la couleur de base
        /// </summary>
        public Color GetColor(int R, int G, int B)
        {
            Color csColor;
            if (R + this.R > 255)
            {
                R = 255;
            }
            else
            {
                R = R + this.R;
            }
            if (G + this.G > 255)
            {
                G = 255;
            }
            else
            {
                G = G + this.G;
            }
            if (B + this.B > 255)
            {
                B = 255;
            }
            else
            {
                B = B + this.B;
            }

            csColor = Color.FromArgb(R, G, B);
            return csColor;
        }
    }
}
