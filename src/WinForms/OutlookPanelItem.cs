/*
 * Node of a tree of panel items, each with text, an image or image index, and an arbitrary tag.
 * The constructor that takes a parent adds the new item to that parent's ChildItems, so building
 * items with parents builds the tree. ChildItems is created on first read, so it is never null
 * when read.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Sellario.WinForms {
    public sealed class OutlookPanelItem {
        string text;
        OutlookPanelItem parentItem;
        List<OutlookPanelItem> childItems;
        int? imageIndex;
        Image image;
        object tag;

        public OutlookPanelItem(string text)
            : this(text, null, null, null){
        }

        public OutlookPanelItem(string text, int imageIndex)
            : this(text, null, imageIndex, null) {
        }

        /// <summary>
        /// This form sets only text and image; it has no parent and is not added to any child list.
        /// </summary>
        public OutlookPanelItem(string text, Image image) {
            this.text = text;
            this.image = image;
        }

        public OutlookPanelItem(string text, int? imageIndex, object tag)
            : this(text, null, imageIndex, tag) {
        }

        public OutlookPanelItem(string text, OutlookPanelItem parentItem,
            int? imageIndex, object tag) {
            this.text = text;
            // A null index leaves the field null, meaning no image index.
            if (imageIndex != null) {
                this.imageIndex = imageIndex.Value;
            }
            this.tag = tag;
            this.parentItem = parentItem;
            // Links both ways: the item knows its parent and the parent lists the item.
            if (parentItem != null) {
                parentItem.ChildItems.Add(this);
            }
        }

        #region Public properties

        public object Tag {
            get { return tag; }
            set { tag = value; }
        }

        public Image Image {
            get { return image; }
            set { image = value; }
        }

        public int? ImageIndex {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        /// <summary>
        /// Created empty on first read; assigning null makes the next read create a fresh empty
        /// list.
        /// </summary>
        public List<OutlookPanelItem> ChildItems {
            get {
                if (childItems == null) {
                    childItems = new List<OutlookPanelItem>();
                }
                return childItems;
            }
            set { childItems = value; }
        }

        /// <summary>
        /// Setting this does not add the item to the new parent's ChildItems or remove it from the
        /// old one.
        /// </summary>
        public OutlookPanelItem ParentItem {
            get { return parentItem; }
            set { parentItem = value; }
        }

        public string Text {
            get { return text; }
            set { text = value; }
        }
        #endregion
    }
}
