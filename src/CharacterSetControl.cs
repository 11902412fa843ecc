/*
 * A user-painted control that draws its Text as one centered line and resizes itself to the
 * measured text whenever the text or font changes. A mouse down raises mouseSelected with the
 * screen location and the stored SelectedIndex. A size change raises sizeChanged. Highlighting and
 * disabling change the colors until the parent's back color has been adopted.
 * BuildCharacterClassPattern turns the text into a regex that matches it literally, one character
 * at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

sealed class CharacterSetControl : Control
{
	private EventHandler<CellClickEventArgs> mouseSelected = null;
	private EventHandler<EventArgs> sizeChanged = null;
	private int selectedIndex = 0;
	private bool highlighted;
	private bool parentBackColorSet = false;
	/// <summary>
	/// Measuring and drawing share these flags, so the computed size fits the painted text.
	/// </summary>
	private TextFormatFlags textFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;

	public CharacterSetControl()
	{
		SetStyle (ControlStyles.AllPaintingInWmPaint, true);
		SetStyle (ControlStyles.OptimizedDoubleBuffer, true);
		SetStyle (ControlStyles.ResizeRedraw, true);
		SetStyle (ControlStyles.UserPaint, true);

		base.BackColor = SystemColors.Window;
		// DefaultSize reads Handle to get a Graphics object, so constructing the control creates
		// its window handle.
		Size = DefaultSize ();
		this.TabStop = false;
	}

	/// <summary>
	/// Add some more on MouseDown event.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddMouseSelected(EventHandler<CellClickEventArgs> value)
	{
		// Combining delegates is not atomic. The Synchronized attribute serializes this with the
		// other add and remove methods on the same instance.
		mouseSelected += value;
	}

	/// <summary>
	/// Clear the specified additional method in MouseDown event handler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveMouseSelected(EventHandler<CellClickEventArgs> value)
	{
		mouseSelected -= value;
	}

	/// <summary>
	/// Add some more on SizeChanged event.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSizeChanged(EventHandler<EventArgs> value)
	{
		sizeChanged += value;
	}

	/// <summary>
	/// Clear the specified additional method in SizeChanged event handler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSizeChanged(EventHandler<EventArgs> value)
	{
		sizeChanged -= value;
	}

	/// <summary>
	/// Get the middle point of the control.
	/// </summary>
	/// <returns>The point in the middle of the control.</returns>
	public Point GetCenterLocation()
	{
		var loc = Location;
		// With Location (10, 20) and size 40×30, this returns (30, 35).
		loc.Offset (Width / 2, Height / 2);
		return loc;
	}

	/// <summary>
	/// Get the prefered size of the control.
	/// </summary>
	/// <returns>Size of the control.</returns>
	public new Size DefaultSize()
	{
		var ret = GetPreferedSizeWithText (); return ret;
	}

	public bool IsHighlighted()
	{
		return highlighted;
	}

	public void IsHighlighted(bool value)
	{
		highlighted = value;
		// Invalidate makes OnPaint redraw with the colors for the new state.
		Invalidate ();
	}

	public string BuildCharacterClassPattern()
	{
		var result = new StringBuilder ();
		int x;
		var text = Text;
		for (x = 0; x < text.Length; x++) {
			var chr = text [x];
			result.Append ('[');
			// Each character becomes its own bracket class. For "a.b" the result is "[a][\.][b]".
			result.Append (Regex.Escape (chr.ToString ()));
			result.Append (']');
		}
		return result.ToString ();
	}

	public int SelectedIndex()
	{
		return selectedIndex;
	}

	public void SelectedIndex(int value)
	{
		selectedIndex = value;
	}

	public override string Text {
		get {
			return base.Text;
		}
		set {
			base.Text = value;
			// Resizing to fit the new text raises sizeChanged through OnSizeChanged when the size
			// actually differs.
			Size = DefaultSize ();
		}
	}

	public override string ToString()
	{
		return Text;
	}

	protected override void OnFontChanged(EventArgs e) {
		base.OnFontChanged (e);
		Size = DefaultSize ();
	}

	protected override void OnMouseDown(MouseEventArgs e) {
		base.OnMouseDown (e);
		if (mouseSelected != null)
		{
			CellClickEventArgs args = new CellClickEventArgs ();
			// The location is converted to screen coordinates. The index is the stored
			// SelectedIndex, not one computed from the click point.
			args.Location (PointToScreen (e.Location));
			args.Index (this.SelectedIndex());
			mouseSelected (this, args);
		}
	}

	protected override void OnPaint(PaintEventArgs e) {
		base.OnPaint (e);
		var color = this.BackColor;
		// After the parent's color is adopted, disabled or highlighted states no longer switch the
		// background, and highlighting no longer forces WindowText. Disabled text still turns
		// gray.
		if (!this.parentBackColorSet)
		{
			if (!this.Enabled || IsHighlighted())
			{
				color = SystemColors.Control;
			}
		}
		Color foreColor = ForeColor;
		if (!Enabled)
		{
			foreColor = SystemColors.GrayText;
		}
		else
		{
			if (IsHighlighted())
			{
				if (!parentBackColorSet)
				{
					foreColor = SystemColors.WindowText;
				}
			}
		}
		using (var brush = new SolidBrush(color)) {
			e.Graphics.FillRectangle (brush, ClientRectangle);
		}
		TextRenderer.DrawText (e.Graphics, Text, Font, ClientRectangle, foreColor, textFlags);
	}

	protected override void OnParentBackColorChanged(EventArgs e) {
		base.OnParentBackColorChanged (e);
		// The flag stays set from here on, so later paints keep the parent's color.
		base.BackColor = Parent.BackColor;
		this.parentBackColorSet = true;
	}

	protected override void OnSizeChanged(EventArgs e) {
		base.OnSizeChanged (e);
		if (sizeChanged != null)
		{
			sizeChanged (this, EventArgs.Empty);
		}
	}

	private Size GetPreferedSizeWithText()
	{
		Graphics graphics = Graphics.FromHwnd (base.Handle);
		// The current Size is passed as the proposed size for the measurement.
		Size size = TextRenderer.MeasureText (graphics, Text, Font, Size, textFlags);
		graphics.Dispose ();
		return size;
	}

}
