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
	private TextFormatFlags textFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;

	public CharacterSetControl()
	{
		SetStyle (ControlStyles.AllPaintingInWmPaint, true);
		SetStyle (ControlStyles.OptimizedDoubleBuffer, true);
		SetStyle (ControlStyles.ResizeRedraw, true);
		SetStyle (ControlStyles.UserPaint, true);

		base.BackColor = SystemColors.Window;
		Size = DefaultSize ();
		this.TabStop = false;
	}

	/// <summary>
	/// Add some more on MouseDown event.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddMouseSelected(EventHandler<CellClickEventArgs> value)
	{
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
	public void AddMouseSelected(EventHandler<EventArgs> value)
	{
		sizeChanged += value;
	}

	/// <summary>
	/// Clear the specified additional method in SizeChanged event handler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveMouseSelected(EventHandler<EventArgs> value)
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
		loc.Offset (Width / 2, Height / 2);
		Point val = loc;
		return val;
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
			result.Append (Regex.Escape (chr.ToString ()));
			result.Append (']');
		}
		string ret = result.ToString ();
		return ret;
	}

	public int SelectedIndex()
	{
		int val120 = selectedIndex;
		return val120;
	}

	public void SelectedIndex(int value)
	{
		selectedIndex = value;
	}

	public override string Text {
		get {
			string v = base.Text;
			return v;
		}
		set {
			base.Text = value;
			Size = DefaultSize ();
		}
	}

	public override string ToString()
	{
		string val = Text;
		return val;
	}

	protected override void OnFontChanged(EventArgs e) {
		base.OnFontChanged (e);
		Size = DefaultSize ();
	}

	protected override void OnMouseDown(MouseEventArgs e) {
		base.OnMouseDown (e);
		bool flag52 = mouseSelected == null;
		if (!flag52)
		{
			CellClickEventArgs args = new CellClickEventArgs ();
			args.Location (PointToScreen (e.Location));
			args.Index (this.SelectedIndex());
			mouseSelected (this, args);
		}
	}

	protected override void OnPaint(PaintEventArgs e) {
		base.OnPaint (e);
		var color = this.BackColor;
		bool flag52;
		if (!this.parentBackColorSet)
		{
			flag52 = this.Enabled ? !IsHighlighted() : false;
			if (!flag52)
			{
				color = SystemColors.Control;
			}
		}
		Color foreColor = ForeColor;
		flag52 = Enabled;
		if (!flag52)
		{
			foreColor = SystemColors.GrayText;
		}
		else
		{
			flag52 = !IsHighlighted();
			if (!flag52)
			{
				flag52 = parentBackColorSet;
				if (!flag52)
				{
					foreColor = SystemColors.WindowText;
				}
			}
		}
		var vx_102 = new SolidBrush(color);
		try {
			e.Graphics.FillRectangle (vx_102, ClientRectangle);
		} finally {
			flag52 = vx_102 == null;
			if (!flag52)
			{
				vx_102.Dispose ();
			}
		}
		TextRenderer.DrawText (e.Graphics, Text, Font, ClientRectangle, foreColor, textFlags);
	}

	protected override void OnParentBackColorChanged(EventArgs e) {
		base.OnParentBackColorChanged (e);
		base.BackColor = Parent.BackColor;
		this.parentBackColorSet = true;
	}

	protected override void OnSizeChanged(EventArgs e) {
		base.OnSizeChanged (e);
		bool flag52 = sizeChanged == null;
		if (!flag52)
		{
			sizeChanged (this, EventArgs.Empty);
		}
	}

	private Size GetPreferedSizeWithText()
	{
		Graphics vx_8 = Graphics.FromHwnd (base.Handle);
		Size vx_9 = TextRenderer.MeasureText (vx_8, Text, Font, Size, textFlags);
		vx_8.Dispose ();
		Size val = vx_9;
		return val;
	}

}
