/*
 * A custom-painted button that hands all drawing to a swappable ButtonRendererBase and can also
 * act as a split button, whose right-hand strip opens a ContextMenuStrip. Mouse, keyboard and
 * focus handlers move the shared mPart state between None, Hover, HoverSplit and Pressed. The
 * state to return to after a press is saved in prevState, and most changes pass through
 * SetButtonState, which invalidates so that OnPaint redraws through the renderer. Two 15 ms timers
 * ramp an opacity value up on hover and down on leave, and each drawing call in OnPaint receives
 * that value. A click also sets the owning form's DialogResult when one is configured.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using MyLibrary.Common;

namespace MyLibrary.Grid.Buttons
{
    [ToolboxItem(true), DefaultProperty("Text"), 
        ToolboxBitmap(typeof(MyExButton), "MyLibrary.Grid.Buttons.ExButton.ico")]
    public class MyExButton : Control, IButtonControl
    {
        /// <summary>
        /// The visual state handed to every renderer call; it is read through GetButtonState and
        /// written mostly through SetButtonState.
        /// </summary>
        private State mPart = State.None;
        private ToolTip mToolTip = new ToolTip();

        public enum State
        {
            None,
            Hover,
            HoverSplit,
            Pressed
        }

        /// <summary>
        /// Raises opacity by incValue per tick while the mouse is over the button; fadeTimer lowers
        /// it after the mouse leaves.
        /// </summary>
        private Timer hoverTimer = new Timer();

        private Timer fadeTimer = new Timer();
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;
        private Image image;

        private Size mImageSize = new Size(16, 16);
        private ButtonRendererBase buttonRenderer = new OfficeButtonRenderer();

        /// <summary>
        /// Area-rectangle to determine if mouse is 
        /// over split-button-area
        /// </summary>
        private Rectangle rtSplit = new Rectangle(0, 0, 20, 0);
        /// <summary>
        /// Shown below the button when the split strip is clicked or Down is pressed on a split
        /// button.
        /// </summary>
        private ContextMenuStrip contextMenu;
        /// <summary>
        /// Set by contextMenu_Closing when the menu closes because the split strip was clicked, so
        /// the matching mouse-down closes the menu instead of reopening it.
        /// </summary>
        private bool showMenu;
        private int cornerRadius = 3;
        private bool drawFocusRect = true;

        private Padding mPadding = new Padding(4, 4, 4, 4);

        private Point mImageOffset = new Point(4, 0);
        private bool useForeColor;
        private bool isSplitButton;
        /// <summary>
        /// Grayed copy of image, shown by the Image getter while the control is disabled.
        /// </summary>
        private Bitmap mButtonImage;
        private bool useMnemonic = true;
        private MyLibrary.Common.EnRenderType mRenderType;
        /// <summary>
        /// State to restore when a press ends, saved by mouse-down or key-down and written by
        /// mouseEnter and mouseLeave.
        /// </summary>
        private State prevState;
        /// <summary>
        /// Highlight strength from 0.0 to 1.0, passed to each renderer draw call.
        /// </summary>
        private double opacity;
        /// <summary>
        /// With 15 ms ticks, a step of 0.1 takes about ten ticks, roughly 150 ms, to go from 0 to
        /// 1.
        /// </summary>
        private double incValue = 0.1;
        private DialogResult mDialogResult;

        public System.Windows.Forms.Padding PaddingText
        {
            get { return mPadding; }
            set
            {
                if (mPadding != value)
                {
                    mPadding = value;
                    this.Invalidate();
                }
            }
        }

        public Point ImageOffset
        {
            get { return mImageOffset; }
            set
            {
                if (mImageOffset != value)
                {
                    mImageOffset = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(false)]
        public bool UseForeColor
        {
            get { return useForeColor; }
            set
            {
                if (useForeColor != value)
                {
                    useForeColor = value;
                    Invalidate();
                }
            }
        }

        [Description("Gets or sets whether the button is a split-button")]
        public bool IsSplitButton
        {
            get { return isSplitButton; }
            set
            {
                isSplitButton = value;
                Invalidate();
            }
        }

        [Description("Gets or sets whether the focus rect is drawn")]
        public bool DrawFocusRect
        {
            get { return drawFocusRect; }
            set { drawFocusRect = value; }
        }

        [Description("Gets or sets the corner-radius of the edges")]
        public int CornerRadius
        {
            get { return cornerRadius; }
            set
            {
                cornerRadius = value;
                Invalidate();
            }
        }

        [Description("Gets or sets the ContextMenuStrip for the split-button"),
            DefaultValue(null)]
        public ContextMenuStrip ContextMenuStrip
        {
            get { return contextMenu; }
            set
            {
                // Detaches the handlers from the old menu before attaching them to the new one, so
                // a replaced menu no longer calls back into this button.
                if (contextMenu != null)
                {
                    contextMenu.Closing -= contextMenu_Closing;
                    contextMenu.Opening -= contextMenu_Opening;
                }
                if (value != null)
                {
                    value.Closing += contextMenu_Closing;
                    value.Opening += contextMenu_Opening;
                }
                contextMenu = value;
            }
        }

        public int SplitButtonWidth
        {
            // The strip's X and Height are recomputed from the control size in OnResize.
            get { return rtSplit.Width; }
            set
            {
                rtSplit.Width = value;
                Invalidate();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        [Description("The alignment of the text"),
            DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                Invalidate();
            }
        }

        [Description("The alignment of the image"),
            DefaultValue(typeof(ContentAlignment), "MiddleLeft")]
        public ContentAlignment ImageAlign
        {
            get { return imageAlign; }
            set
            {
                imageAlign = value;
            }
        }

        [Description("The displayed image"), DefaultValue(null)]
        public Image Image
        {
            get
            {
                // When disabled, the getter returns the grayed copy made in createButtonImage, so
                // OnPaint draws that copy without any extra branching.
                return (Enabled) ? image : mButtonImage;
            }
            set
            {
                if (image != value)
                {
                    image = value;
                    if (image != null)
                    {
                        // The grayed copy is rebuilt whenever a new image is assigned, which keeps
                        // it in step with image.
                        createButtonImage();
                    }
                    else
                    {
                        mButtonImage?.Dispose();
                        mButtonImage = null;
                    }
                    Invalidate();
                }
            }
        }

        protected internal bool ShowKeyboardCuesCore
        {
            // Lets derived classes and code in this assembly read the protected ShowKeyboardCues
            // value.
            get { return base.ShowKeyboardCues; }
        }

        [Description("Gets or sets whether mnemonic characters are " +
            "used for this button"),
            DefaultValue(true)]
        public bool UseMnemonic
        {
            get { return useMnemonic; }
            set { useMnemonic = value; }
        }

        public EnRenderType RenderType
        {
            get
            {
                return mRenderType;
            }
            set
            {
                // The field is set before the renderer is replaced, so that the Renderer setter's
                // Initialize call receives the new render type.
                mRenderType = value;
                switch (mRenderType)
                {
                    case EnRenderType.Office2007:
                    case EnRenderType.Office2010:
                    case EnRenderType.Office2010Light:
                        // For the three Office types a fresh renderer is installed; any other
                        // value keeps the current renderer and only repaints.
                        this.Renderer = new OfficeButtonRenderer();
                        break;
                }

                Invalidate();
            }
        }

        [Description("Gets or sets the type of button-renderer"),
            DefaultValue(typeof(OfficeButtonRenderer)),
            DesignerSerializationVisibility(
            DesignerSerializationVisibility.Content)]
        public ButtonRendererBase Renderer
        {
            get { return buttonRenderer; }
            set
            {
                // Initialize binds the renderer to this control and the current RenderType, and it
                // runs only when a different renderer is assigned.
                if (buttonRenderer != value)
                {
                    buttonRenderer = value;
                    buttonRenderer.Initialize(this, RenderType);
                }
            }
        }

        public Size ImageSize
        {
            get { return mImageSize; }
            set
            {
                mImageSize = value;
                Invalidate();
            }
        }

        public System.Windows.Forms.DialogResult DialogResult
        {
            get { return mDialogResult; }
            set
            {
                mDialogResult = value;
            }
        }

        public string TextBoxHint
        {
            // The ToolTip keeps its text per control, so the hint is stored in and read from
            // mToolTip rather than a field.
            get { return mToolTip.GetToolTip(this); }
            set { mToolTip.SetToolTip(this, value); }
        }

        public MyExButton()
        {
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together make OnPaint do
            // all drawing into a buffer, which avoids flicker during the fade animation;
            // ResizeRedraw repaints the whole control after a size change.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            // This style must be on before BackColor is set to Color.Transparent, because WinForms
            // rejects a transparent back color otherwise.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
            buttonRenderer.Initialize(this, RenderType);
            hoverTimer.Tick += new EventHandler(HoverStep);
            hoverTimer.Interval = 15;
            fadeTimer.Tick += new EventHandler(FadeStep);
            fadeTimer.Interval = 15;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timers and tooltip are owned by this control, so they are released here
                // along with it.
                hoverTimer.Dispose();
                fadeTimer.Dispose();
                mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = ResourceStrings.wg(-1029306080);
            this.Size = new System.Drawing.Size(100, 23);
            this.Renderer = new OfficeButtonRenderer();
            this.ResumeLayout(false);
        }

        #region input handling stuff (Keydown, Click, etc...)
        protected override bool IsInputKey(Keys keyData)
        {
            // Reporting Space and Return as input keys keeps them from being handled as dialog
            // keys, so they reach OnKeyDown; a split button also claims Down to open its menu.
            if (keyData.Equals(Keys.Space) || keyData.Equals(Keys.Return))
            {
                return true;
            }
            else
            {
                return (IsSplitButton)
                    ? (keyData.Equals(Keys.Down) ? true : base.IsInputKey(keyData))
                    : base.IsInputKey(keyData);
            }
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            if (IsSplitButton && kevent.KeyCode.Equals(Keys.Down))
                ShowContextMenu();

            if (kevent.KeyCode.Equals(Keys.Space) || kevent.KeyCode.Equals(Keys.Return))
            {
                // Key auto-repeat sends repeated key-downs, and this check stops a repeat from
                // overwriting prevState with Pressed.
                if (GetButtonState() != State.Pressed)
                {
                    prevState = GetButtonState();
                    SetButtonState(State.Pressed);
                }
                kevent.Handled = true;
            }
            base.OnKeyDown(kevent);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Any key released during a press restores prevState, but only Space or Return also
            // performs the click.
            if (GetButtonState() == State.Pressed)
            {
                if (e.KeyCode.Equals(Keys.Space) || e.KeyCode.Equals(Keys.Return))
                    PerformClick();
                SetButtonState(prevState);
            }
            base.OnKeyUp(e);
        }

        private void ShowContextMenu()
        {
            // Consumes the flag set by contextMenu_Closing: a click on the split strip that closed
            // the menu must not immediately reopen it.
            if (showMenu)
            {
                showMenu = false;
                return;
            }
            if (contextMenu != null)
            {
                contextMenu.Show(this, new Point(0, this.Height), ToolStripDropDownDirection.BelowRight);
            }
        }

        private void contextMenu_Opening(object sender, CancelEventArgs e) { }

        private void contextMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.AppClicked)
            {
                // AppClicked is the close reason when the user clicks in the application outside
                // the menu; the flag is set only if that click is a left button on the split
                // strip.
                showMenu = (rtSplit.Contains(this.PointToClient(Cursor.Position))
                    && Control.MouseButtons == MouseButtons.Left);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (!Enabled)
                return;
            MouseEventArgs mea = e as MouseEventArgs;
            // Mouse clicks on the split strip only open the menu, so they return before Click is
            // raised or DialogResult is set.
            if (mea != null && IsSplitButton && rtSplit.Contains(mea.Location))
                return;
            // PerformClick passes EventArgs.Empty, so keyboard clicks and left mouse clicks set
            // the form's result, while other mouse buttons do not.
            if (DialogResult != DialogResult.None
                && (e == EventArgs.Empty || (mea != null && mea.Button == MouseButtons.Left)))
            {
                Form f = FindForm();
                if (f != null)
                    f.DialogResult = DialogResult;
            }
            base.OnClick(e);
        }

        private void createButtonImage()
        {
            mButtonImage?.Dispose();
            mButtonImage = new Bitmap(image);

            Graphics g = Graphics.FromImage(mButtonImage);
            ImageAttributes itemImageAttributes = new ImageAttributes();
            // GDI+ multiplies each pixel's row vector by this matrix, so each output R, G and B
            // becomes 0.5 times (R+G+B) while alpha is unchanged; a pixel of (0.2, 0.4, 0.6)
            // becomes (0.6, 0.6, 0.6).
            float[][] matrixItems ={ 
               new float[] {.5f,  .5f,  .5f,  0, 0},
               new float[] {.5f,  .5f,  .5f,  0, 0},
               new float[] {.5f,  .5f,  .5f,  0, 0},
               new float[] {0,  0,  0,  1, 0},
               new float[] {0,  0,  0,  0, 1}};
            ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
            itemImageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            // Redraws the copy onto itself through the color matrix, replacing its pixels with the
            // gray values.
            g.DrawImage(mButtonImage, new Rectangle(0, 0, image.Width,
                image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, itemImageAttributes);
            g.Dispose();
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // Alt must be held and Text must contain the mnemonic character for the key to act as
            // a click.
            if (UseMnemonic && 
                (ModifierKeys & Keys.Alt) == Keys.Alt &&
                IsMnemonic(charCode, Text))
            {
                PerformClick();
                return true;
            }
            return false;
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the split strip flush with the right edge at full height; for a 100x23 button
            // with width 20 this gives X=80 and Height=23.
            rtSplit.X = this.Width - rtSplit.Width;
            rtSplit.Height = this.Height;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Drawing order matters: background and border first, then image, split area, text and
            // focus rectangle on top.
            buttonRenderer.DrawBackground(e.Graphics, ClientRectangle,
                mPart, opacity, CornerRadius);
            buttonRenderer.DrawBorder(e.Graphics, ClientRectangle, mPart, opacity, CornerRadius);
            if (Image != null)
            {
                buttonRenderer.DrawImage(e.Graphics, this.Image, ImageSize,
                    this.Width, this.Height, ImageAlign, ImageOffset, opacity);
            }

            if (IsSplitButton)
            {
                buttonRenderer.DrawSplitArea(e.Graphics, rtSplit, opacity, mPart);
            }

            // Example with a 100x23 client area and 4 px padding: X=4, Y=4, Width=92, Height=15; a
            // 20 px split strip reduces Width to 72; a left-aligned text with a 16 px image moves
            // X to 24 and reduces Width to 52.
            Rectangle textBounds = ClientRectangle;
            textBounds.X += PaddingText.Left;
            textBounds.Y += PaddingText.Top;
            textBounds.Width -= PaddingText.Left + PaddingText.Right;
            textBounds.Height -= PaddingText.Top + PaddingText.Bottom;

            if (IsSplitButton)
                textBounds.Width -= rtSplit.Width;
            // Only left-aligned text is moved past the image, and it is separated by another left
            // padding; other alignments may overlap the image.
            if ((image != null) && (TextAlign == ContentAlignment.BottomLeft
                || TextAlign == ContentAlignment.MiddleLeft
                || TextAlign == ContentAlignment.TopLeft))
            {
                textBounds.X += ImageSize.Width;
                textBounds.X += PaddingText.Left;
                textBounds.Width -= ImageSize.Width;
                textBounds.Width -= PaddingText.Left;
            }

            // Color.Empty is passed instead of ForeColor when UseForeColor is off.
            Color textColor = (UseForeColor) ? ForeColor : Color.Empty;
            buttonRenderer.DrawText(e.Graphics, Text, Font, textColor,
                TextAlign, textBounds, opacity, Enabled, mPart);

            if (DrawFocusRect && Focused)
            {
                Rectangle focusRect = ClientRectangle;
                focusRect.Inflate(-2, -2);
                ControlPaint.DrawFocusRectangle(e.Graphics, focusRect);
            }
        }
        #endregion

        #region Event Handling
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints so the focus rectangle appears or disappears.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        public State GetButtonState()
        {
            return mPart;
        }

        private void SetButtonState(State m)
        {
            mPart = m;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();

            // Only a left click on a split button's strip opens the menu; any other press,
            // including a right click on the strip, shows the pressed state and saves the state to
            // restore.
            if ((IsSplitButton && rtSplit.Contains(e.Location))
                && e.Button == MouseButtons.Left)
            {
                ShowContextMenu();
            }
            else
            {
                prevState = mPart;
                SetButtonState(State.Pressed);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Releasing outside the control drops the hover highlight at once instead of waiting
            // for a fade.
            if (!ClientRectangle.Contains(e.Location)) opacity = 0.0;
            SetButtonState(prevState);
        }

        private void mouseEnter()
        {
            // Sets both the drawn and the saved state, so a press that starts now returns to
            // Hover; stopping the other timer first keeps the two timers from fighting over
            // opacity.
            mPart = State.Hover;
            prevState = State.Hover;
            fadeTimer.Stop();
            hoverTimer.Start();
        }

        private void mouseLeave()
        {
            mPart = State.None;
            prevState = State.None;
            hoverTimer.Stop();
            fadeTimer.Start();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseEnter();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseLeave();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (IsSplitButton)
            {
                if (rtSplit.Contains(e.Location))
                {
                    // Moving from the main face onto the strip starts a fade of the face highlight
                    // and marks the strip as hovered; moving back runs mouseEnter again to restore
                    // Hover.
                    if (mPart == State.Hover)
                    {
                        mouseLeave();
                        mPart = MyLibrary.Grid.Buttons.MyExButton.State.HoverSplit;
                    }
                }
                else
                {
                    if (mPart == State.HoverSplit)
                    {
                        mouseEnter();
                    }
                }
            }
        }

        private void HoverStep(object sender, EventArgs e)
        {
            // Clamps to 1.0 and stops the timer once the next step would reach or pass full
            // opacity, so opacity never goes above 1.
            if (opacity + incValue >= 1.0)
            {
                opacity = 1.0;
                hoverTimer.Stop();
            }
            else opacity += incValue;
            Invalidate();
        }

        private void FadeStep(object sender, EventArgs e)
        {
            // Mirrors HoverStep: clamps to 0.0 and stops once the next step would reach or pass
            // zero.
            if (opacity - incValue <= 0.0)
            {
                opacity = 0.0;
                fadeTimer.Stop();
            }
            else opacity -= incValue;
            Invalidate();
        }

        #endregion

        #region IButtonControl Members
        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            // EventArgs.Empty is the value OnClick takes as a non-mouse click, so the split-strip
            // check is skipped and DialogResult is applied.
            OnClick(EventArgs.Empty);
        }
        #endregion
    }
}
