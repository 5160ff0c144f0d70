using System.Collections.Generic;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	/// <summary>
	/// TreeView that can keep a double click from expanding or collapsing a node, and finds nodes
	/// by tag or by their check mark.
	/// </summary>
	public class TreeViewExtended : TreeView
	{
		private bool expandOnDoubleClick = true;
		private bool doubleClicking;

		public bool ExpandOnDoubleClick
		{
			get { return expandOnDoubleClick; }
			set { expandOnDoubleClick = value; }
		}

		/// <summary>
		/// Checked nodes at every level, in tree order.
		/// </summary>
		public IList<TreeNode> GetCheckedNodes()
		{
			List<TreeNode> nodes = new List<TreeNode>();
			foreach (TreeNode node in Nodes)
			{
				foreach (TreeNode descendant in TreeViewUtil.GetDescendants(node))
				{
					if (descendant.Checked)
						nodes.Add(descendant);
				}
			}
			return nodes;
		}

		/// <summary>
		/// First node, depth first, whose tag equals the given one.
		/// </summary>
		public TreeNode FindNode(object tag)
		{
			foreach (TreeNode node in Nodes)
			{
				foreach (TreeNode descendant in TreeViewUtil.GetDescendants(node))
				{
					if (ObjectComparer.AreEqual(descendant.Tag, tag))
						return descendant;
				}
			}
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			doubleClicking = e.Clicks > 1;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			doubleClicking = false;
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			e.Cancel = e.Cancel || (doubleClicking && !expandOnDoubleClick);
			base.OnBeforeExpand(e);
		}

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			e.Cancel = e.Cancel || (doubleClicking && !expandOnDoubleClick);
			base.OnBeforeCollapse(e);
		}
	}
}
