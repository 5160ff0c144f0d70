/*
 * Tree helpers that expand a node and every ancestor up to the root, find a node by its Tag with a
 * depth-first pre-order search, and list a node with all its descendants in pre-order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sellario.WinForms
{
	public sealed class TreeViewUtil
	{
		private TreeViewUtil(){}
		
		public static void BackPropagationExpand(TreeNode node)
		{
			node.Expand();
			
			if (node.Parent != null)
			{
				BackPropagationExpand(node.Parent);			
			}		
		}
		
		public static TreeNode FindNode(TreeView treeView, object tag)
		{
			return FindNode(treeView.Nodes, tag);
		}
		
		public static TreeNode FindNode(TreeNodeCollection nodes, object tag)
		{
			foreach(TreeNode node in nodes)
			{
				// Object == compares references, so an equal but separate object, or a freshly
				// boxed value, is not found.
				if (node.Tag == tag)
				{
					return node;
				}
				else if (node.Nodes.Count > 0)
				{
					TreeNode found = FindNode(node.Nodes, tag);

					if (found != null)
					{
						return found;
					}
				} 
			}
			
			return null;	
		}
		
        public static List<TreeNode> GetDescendants(TreeNode node)
        {
            List<TreeNode> descendants = new List<TreeNode>();
            AddDescendants(descendants, node);
            return descendants;
        }

        private static void AddDescendants(List<TreeNode> descendants, TreeNode node)
        {
            // The start node itself is the first entry of the result.
            descendants.Add(node);

            foreach (TreeNode child in node.Nodes)
            {
                AddDescendants(descendants, child);
            }
        }
	}
}
