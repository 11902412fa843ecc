/*
 * A WinForms control for picking a colour with four 0–255 sliders, one each for alpha, red, green
 * and blue. The constructor stores the starting colour twice: SelectedColor follows the sliders,
 * and InitialColor is what Escape restores. On Load the sliders are set from the colour's packed
 * ARGB value, and a white background with centred text is painted on the panel behind the preview
 * label. Each slider change rebuilds SelectedColor from all four sliders and recolours the preview
 * label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MyLibrary
{
    internal sealed class ArgbColorPicker : UserControl
    {
        private TrackBar alphaTrackBar;
        private TrackBar redTrackBar;
        private TrackBar greenTrackBar;
        private TrackBar blueTrackBar;
        private Label alphaLabel;
        private Label redLabel;
        private Label greenLabel;
        private Label blueLabel;
        public Color SelectedColor;
        public Color InitialColor;
        private Label previewLabel;
        private Panel previewPanel;
        private Bitmap previewBitmap;
        public ArgbColorPicker(Color initialColor)
        {
            SelectedColor = initialColor;
            InitialColor = initialColor;
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            alphaTrackBar = new TrackBar();
            redTrackBar = new TrackBar();
            greenTrackBar = new TrackBar();
            blueTrackBar = new TrackBar();
            alphaLabel = new Label();
            redLabel = new Label();
            greenLabel = new Label();
            blueLabel = new Label();
            previewPanel = new Panel();
            previewLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.alphaTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTrackBar)).BeginInit();
            this.previewPanel.SuspendLayout();
            this.SuspendLayout();
            this.alphaTrackBar.Location = new Point(40, 3);
            this.alphaTrackBar.Maximum = 255;
            this.alphaTrackBar.Name = ResourceStrings.wg(-1029270389);
            this.alphaTrackBar.Size = new Size(94, 45);
            this.alphaTrackBar.TabIndex = 0;
            this.alphaTrackBar.TickFrequency = 20;
            this.alphaTrackBar.ValueChanged += new System.EventHandler(this.TrackBar_ValueChanged);
            this.redTrackBar.Location = new Point(40, 33);
            this.redTrackBar.Maximum = 255;
            this.redTrackBar.Name = ResourceStrings.wg(-1029270377);
            this.redTrackBar.Size = new Size(94, 45);
            this.redTrackBar.TabIndex = 1;
            this.redTrackBar.TickFrequency = 20;
            this.redTrackBar.ValueChanged += new System.EventHandler(this.TrackBar_ValueChanged);
            this.greenTrackBar.Location = new Point(40, 65);
            this.greenTrackBar.Maximum = 255;
            this.greenTrackBar.Name = ResourceStrings.wg(-1029270431);
            this.greenTrackBar.Size = new Size(94, 45);
            this.greenTrackBar.TabIndex = 2;
            this.greenTrackBar.TickFrequency = 20;
            this.greenTrackBar.ValueChanged += new System.EventHandler(this.TrackBar_ValueChanged);
            this.blueTrackBar.Location = new Point(40, 97);
            this.blueTrackBar.Maximum = 255;
            this.blueTrackBar.Name = ResourceStrings.wg(-1029270451);
            this.blueTrackBar.Size = new Size(94, 45);
            this.blueTrackBar.TabIndex = 3;
            this.blueTrackBar.TickFrequency = 20;
            this.blueTrackBar.ValueChanged += new System.EventHandler(this.TrackBar_ValueChanged);
            this.alphaLabel.Location = new Point(8, 6);
            this.alphaLabel.Name = ResourceStrings.wg(-1029290045);
            this.alphaLabel.Size = new Size(40, 24);
            this.alphaLabel.TabIndex = 5;
            this.alphaLabel.Text = ResourceStrings.wg(-1029270434);
            this.redLabel.Location = new Point(8, 38);
            this.redLabel.Name = ResourceStrings.wg(-1029290004);
            this.redLabel.Size = new Size(48, 24);
            this.redLabel.TabIndex = 6;
            this.redLabel.Text = ResourceStrings.wg(-1029270446);
            this.greenLabel.Location = new Point(8, 70);
            this.greenLabel.Name = ResourceStrings.wg(-1029290079);
            this.greenLabel.Size = new Size(48, 24);
            this.greenLabel.TabIndex = 7;
            this.greenLabel.Text = ResourceStrings.wg(-1029270492);
            this.blueLabel.Location = new Point(8, 104);
            this.blueLabel.Name = ResourceStrings.wg(-1029270472);
            this.blueLabel.Size = new Size(48, 24);
            this.blueLabel.TabIndex = 8;
            this.blueLabel.Text = ResourceStrings.wg(-1029270513);
            this.previewPanel.BorderStyle = BorderStyle.FixedSingle;
            this.previewPanel.Controls.Add(this.previewLabel);
            this.previewPanel.Location = new Point(136, 11);
            this.previewPanel.Name = ResourceStrings.wg(-1029270528);
            this.previewPanel.Size = new Size(31, 106);
            this.previewPanel.TabIndex = 9;
            this.previewLabel.Location = new Point(-10, -3);
            this.previewLabel.Name = ResourceStrings.wg(-1029270509);
            this.previewLabel.Size = new Size(56, 160);
            this.previewLabel.TabIndex = 10;
            this.BackColor = Color.LightGray;
            this.Controls.Add(this.blueTrackBar);
            this.Controls.Add(this.greenTrackBar);
            this.Controls.Add(this.redTrackBar);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.alphaTrackBar);
            this.Controls.Add(this.blueLabel);
            this.Controls.Add(this.greenLabel);
            this.Controls.Add(this.redLabel);
            this.Controls.Add(this.alphaLabel);
            this.Name = ResourceStrings.wg(-1029269534);
            this.Size = new Size(171, 135);
            this.KeyPress += new KeyPressEventHandler(ArgbColorPicker_KeyPress);
            this.Load += new EventHandler(ArgbColorPicker_Load);
            ((System.ComponentModel.ISupportInitialize)(this.alphaTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTrackBar)).EndInit();
            this.previewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private void ArgbColorPicker_Load(object sender, EventArgs e)
        {
            // ToArgb packs the channels as 0xAARRGGBB, and each byte cast keeps the low 8 bits of
            // a shift; for example, 0x80FF0000 gives alpha 128, red 255, green 0 and blue 0.
            int input = SelectedColor.ToArgb();
            byte alpha = (byte)(input >> 24);
            byte red = (byte)(input >> 16);
            byte green = (byte)(input >> 8);
            byte blue = (byte)input;
            // Each assignment can raise ValueChanged, so SetColor runs with a mix of new and old
            // slider values. Once the fourth slider is set, SelectedColor again matches the
            // starting colour.
            alphaTrackBar.Value = alpha;
            redTrackBar.Value = red;
            greenTrackBar.Value = green;
            blueTrackBar.Value = blue;

            previewLabel.BackColor = Color.FromArgb(alpha, red, green, blue);

            // The bitmap takes the panel size at load time and is not redrawn if the panel is
            // later resized.
            Bitmap bitmap = new Bitmap(previewPanel.Width, previewPanel.Height);
            previewPanel.BackgroundImage = bitmap;
            Graphics graphics = Graphics.FromImage(previewPanel.BackgroundImage);
            graphics.FillRectangle(Brushes.White, 0, 0, previewPanel.Width, previewPanel.Height);
            
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            using (Font font = new Font(ResourceStrings.wg(-1029269538), 16, FontStyle.Bold))
                graphics.DrawString(ResourceStrings.wg(-1029269563), font, Brushes.Black, new Rectangle(0, 0, previewPanel.Width, previewPanel.Height), format);
            graphics.Dispose();
            format.Dispose();

        }
        private void SetColor(int alfa, int red, int green, int blue)
        {
            // Color.FromArgb throws for values outside 0–255. The sliders' Maximum of 255 and
            // default Minimum of 0 keep every value in range.
            this.SelectedColor = Color.FromArgb(alfa, red, green, blue);
            previewLabel.BackColor = SelectedColor;
        }
        private void TrackBar_ValueChanged(object sender, EventArgs e)
        {
            SetColor(alphaTrackBar.Value, redTrackBar.Value, greenTrackBar.Value, blueTrackBar.Value);
        }
        private void ArgbColorPicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            char pressed = e.KeyChar;
            // Escape restores only SelectedColor; the sliders and the preview keep their current
            // values.
            if (pressed == (char)Keys.Escape)
                SelectedColor = InitialColor;

        }

    }

}
