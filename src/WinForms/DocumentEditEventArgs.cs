using System;

namespace Sellario.WinForms
{
    public sealed class DocumentEditEventArgs : EventArgs
    {
        private DocumentExplorerItem item;
        private string label;
        private bool cancel;

        /// <summary>
        /// A handler sets this to true to reject the rename.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        /// <summary>
        /// Gets or sets values of Label property prior to displaying it for edit.
        /// </summary>
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Gets or sets information about item whose ExplorerDocument caption is currently being edited.
        /// </summary>
        public DocumentExplorerItem Item
        {
            get { return item; }
            set { item = value; }
        }

        /// <summary>
        /// Label starts null and Cancel false until a handler or caller sets them.
        /// </summary>
        public DocumentEditEventArgs(DocumentExplorerItem item)
        {
            this.item = item;
        }
    }
}
