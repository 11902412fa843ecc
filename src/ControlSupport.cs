using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A click on a cell: where, on screen, and which cell.
/// </summary>
sealed class CellClickEventArgs : EventArgs
{
	private Point location;
	private int index;

	public void Location(Point screenLocation) { location = screenLocation; }
	public void Index(int cellIndex) { index = cellIndex; }
}

/// <summary>
/// The base of the text boxes that edit a typed value.
/// </summary>
abstract class TextControlBase : TextBox
{
}

namespace MyLibrary.MyTreeView
{
	/// <summary>
	/// A tree with columns that the user can resize through a TreeInteraction.
	/// </summary>
	internal class MyTreeViewAdv : Control
	{
		/// <summary>Ends the interaction in progress.</summary>
		internal void EndInteraction() { }

		/// <summary>Lays the tree out again and repaints it.</summary>
		internal void FullUpdate()
		{
			PerformLayout();
			Invalidate();
		}

		/// <summary>Tells the tree that a column's width changed.</summary>
		internal void OnColumnWidthChanged(TreeColumn column) { }

		/// <summary>Repaints the tree.</summary>
		internal void UpdateView() { Invalidate(); }
	}

	internal class TreeColumn
	{
		public int Width { get; set; }
	}

	internal class TreeNodeAdvMouseEventArgs : MouseEventArgs
	{
		public TreeNodeAdvMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
		}
	}
}
