/*
 * Event argument types for expanding and collapsing tree grid nodes, each carrying the affected
 * node. The -ing variants derive from CancelEventArgs so a handler can set Cancel to stop the
 * change; the -ed variants share TreeGridNodeEventBase for the node.
 */
using System.ComponentModel;

namespace Sellario.WinForms
{
    public class TreeGridNodeEventBase
    {
        private TreeGridNode _node;

        public TreeGridNodeEventBase(TreeGridNode node)
        {
            _node = node;
        }

        public TreeGridNode Node
        {
            get { return _node; }
        }
    }

    public class CollapsingEventArgs : CancelEventArgs
    {
        private TreeGridNode _node;

        /// <summary>
        /// Hidden so the args cannot be created without a node; ExpandingEventArgs does the same.
        /// </summary>
        private CollapsingEventArgs() { }

        public CollapsingEventArgs(TreeGridNode node)
        {
            _node = node;
        }

        public TreeGridNode Node
        {
            get { return _node; }
        }
    }

    public class CollapsedEventArgs : TreeGridNodeEventBase
    {
        public CollapsedEventArgs(TreeGridNode node) : base(node) { }
    }

    public class ExpandingEventArgs : CancelEventArgs
    {
        private TreeGridNode _node;

        private ExpandingEventArgs() { }

        public ExpandingEventArgs(TreeGridNode node)
        {
            _node = node;
        }

        public TreeGridNode Node
        {
            get { return _node; }
        }
    }

    public class ExpandedEventArgs : TreeGridNodeEventBase
    {
        public ExpandedEventArgs(TreeGridNode node) : base(node) { }
    }
}
