namespace TreeControl
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// A node whose rectangle grows to cover its descendants as they are added. It moves down by
    /// as much as an item above it grows.
    /// </summary>
    public class TreeItem
    {
        private string myName;

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string Name
        {
            get => myName; set => myName = value;
        }

        private string myId;

        /// <summary>
        /// Gets the UIAutomationIdProperty.
        /// </summary>
        public string Id
        {
            get => myId; set => myId = value;
        }

        /// <summary>
        /// Holds the list of <see cref="TreeItem"/> child nodes.
        /// </summary>
        private List<TreeItem> myItems = new List<TreeItem>();

        /// <summary>
        /// The item that holds this one; null at level-1.
        /// </summary>
        private TreeItem myParent;

        /// <summary>
        /// The list that holds this item and its siblings: its parent's items, or the Tree's.
        /// </summary>
        internal List<TreeItem> mySiblings = new List<TreeItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeItem"/> class.
        /// </summary>
        /// <param name="id">The UIAutomationIdProperty.</param>
        /// <param name="name">The UIAutomationNameProperty.</param>
        /// <param name="width">The width.</param>
        /// <param name="locationY">The location Y.</param>
        public TreeItem(string id, string name, int width, int locationY)
        {
            this.Id = id;
            this.Name = name;

            // ReadSettings is empty, so the look comes only from Configurations and the static
            // brush.
            ReadSettings();

            // Calculates the heigth, TreeItem has no children yet
            int height = Configurations.ItemHeight;
            // A new item is always one row tall; its height only grows through AddItem.
            BoundingRectangle = new Rectangle(0, locationY, width, height);
        }

        //---------------------------------------------------------------
        //styling stuff
        private void ReadSettings()
        {
        }
        //--------------------------------------------------------------------

        private Rectangle myBoundingRectangle;
        /// <summary>
        /// Gets the BoundingRectangle that contains the <see cref="TreeItem"/> and all of it core-descendance.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get => myBoundingRectangle;
            private set => myBoundingRectangle = value;
        }

        ///<summary>Static stuff- avoid new object allocations everytime that method is called.</summary>
        private static Brush ourTextBrush = new SolidBrush(Configurations.MenuItemTextColor);

        /// <summary>
        /// Gets all children nodes.
        /// </summary>
        public TreeItem[] Items
        {
            get
            {
                return myItems.ToArray();
            }
        }

        /// <summary>
        /// Adds a child node to the current item.
        /// </summary>
        /// <param name="id">The UIAutomationIdProperty</param>
        /// <param name="name">The UIAutomationNameProperty</param>
        public TreeItem AddItem(string id, string name)
        {
            // Each child is placed directly below the parent's current rectangle, so children
            // stack in the order they are added.
            int locationY = this.BoundingRectangle.Bottom;
            TreeItem item = new TreeItem(id, name, this.BoundingRectangle.Width, locationY);
            item.myParent = this;
            item.mySiblings = this.myItems;
            this.myItems.Add(item);

            // Adding the heigth of the new node to the parent and each of its ancestors, and moving
            // the items after each of them down
            for (TreeItem grown = this; grown != null; grown = grown.myParent)
            {
                grown.BoundingRectangle = new Rectangle(
                    grown.BoundingRectangle.Left,
                    grown.BoundingRectangle.Top,
                    grown.BoundingRectangle.Width,
                    grown.BoundingRectangle.Height + item.BoundingRectangle.Height);
                for (int i = grown.mySiblings.IndexOf(grown) + 1; i < grown.mySiblings.Count; i++)
                {
                    grown.mySiblings[i].MoveDown(item.BoundingRectangle.Height);
                }
            }

            return item;
        }

        /// <summary>
        /// Moves the item and its descendants down.
        /// </summary>
        /// <param name="height">The pixels to move by.</param>
        private void MoveDown(int height)
        {
            myBoundingRectangle.Offset(0, height);
            foreach (TreeItem child in myItems)
            {
                child.MoveDown(height);
            }
        }

        internal void Draw(Graphics graphics)
        {
            // The text is drawn 2 pixels right of and 5 pixels below the top-left corner, with
            // nothing clipping it to the rectangle.
            graphics.DrawString(this.Name, Configurations.Font, ourTextBrush, this.BoundingRectangle.Left + 2, this.BoundingRectangle.Top + 5);
            // The rectangle drawn includes the children, so a parent's outline encloses its child
            // rows.
            graphics.DrawRectangle(Pens.Black, this.BoundingRectangle);
        }
    }
}
