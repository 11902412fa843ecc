/*
 * Resizes a tree column by dragging. Each mouse move sets the width to the starting width plus the
 * horizontal distance moved, with a minimum of 10. Mouse up or Escape ends the interaction and
 * reports the width change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyLibrary.MyTreeView;

sealed class ColumnResizeInteraction : TreeInteraction
{
	private Point startLocation;
	private TreeColumn column;
	private int startWidth;

	public ColumnResizeInteraction(MyTreeViewAdv part, TreeColumn column, Point location) : base(part)
	{
		this.column = column;
		startLocation = location;
		startWidth = column.Width;
	}

	public override void OnKeyDown(KeyEventArgs args) {
		args.Handled = true;
		if (args.KeyCode == Keys.Escape)
		{
			FinishResize();
		}
	}

	public override void OnNodeMouseDown(TreeNodeAdvMouseEventArgs args) {
	}

	public override void OnNodeMouseUp(TreeNodeAdvMouseEventArgs args) {
		FinishResize();
	}

	private void FinishResize() {
		TreeView().EndInteraction ();
		TreeView().FullUpdate ();
		TreeView().OnColumnWidthChanged (column);
	}

	public override bool HandleMouseMove(MouseEventArgs e) {
		int num = startWidth;
		// Starting at width 80, a move from x 100 to x 30 gives 10, and moving further left still
		// gives 10.
		num += e.Location.X - startLocation.X;
		column.Width = Math.Max (10, num);
		TreeView().UpdateView ();
		return true;
	}

}
