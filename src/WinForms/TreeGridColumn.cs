using System.Windows.Forms;
using System.Drawing;


namespace Sellario.WinForms {
    public class TreeGridColumn : DataGridViewTextBoxColumn {

        /// <summary>
        /// The image that is used when a node a with no image
        /// is expanded
        /// </summary>
        internal Image _defaultNodeImage;

        #region Constructors

        public TreeGridColumn() {
            // New cells in this column are created from the template, so they are TreeGridCell
            // instances.
            CellTemplate = new TreeGridCell();
        }

        #endregion

        #region Public methods

        public override object Clone() {
            // base.Clone copies only the base column's state. The default image is copied by
            // reference, so clones share one Image.
            TreeGridColumn clone = (TreeGridColumn)base.Clone();
            clone._defaultNodeImage = this._defaultNodeImage;
            return clone;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The image that is used when a node a with no image
        /// is expanded
        /// </summary>
        public Image DefaultNodeImage {
            get { return _defaultNodeImage; }
            set { _defaultNodeImage = value; }
        }
        #endregion
    }
}
