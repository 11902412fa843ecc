/*
 * Base for a tree view interaction mode. It holds the tree view it acts on and requires key and
 * node mouse handlers. Mouse moves report false unless overridden.
 */
using System.Windows.Forms;

abstract class TreeInteraction
{
	private MyLibrary.MyTreeView.MyTreeViewAdv treeView;
	public abstract void OnKeyDown(KeyEventArgs args);
	public abstract void OnNodeMouseDown(MyLibrary.MyTreeView.TreeNodeAdvMouseEventArgs args);
	public abstract void OnNodeMouseUp(MyLibrary.MyTreeView.TreeNodeAdvMouseEventArgs args);
	public TreeInteraction(MyLibrary.MyTreeView.MyTreeViewAdv part)
	{treeView = part;}
	public MyLibrary.MyTreeView.MyTreeViewAdv TreeView()
	{
		return treeView;
	}

	public virtual bool HandleMouseMove(MouseEventArgs e)
	{
		return false;
	}

}
