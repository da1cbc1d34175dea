namespace TreeControl
{
    using AutomationFramework;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Automation.Provider;

    /// <summary>
    /// Allows to draw a tree and to retrieve the value given a Point.
    /// </summary>
    public class Tree : UserControl
    {
        /// <summary>The Provider instance for this Control.</summary>
        private ControlProvider provider = null;

        /// <summary>
        /// Component container.
        /// </summary>
        private IContainer components = null;
        
        /// <summary>
        /// Holds the list of <see cref="TreeItem"/> elements to draw.
        /// </summary>
        private List<TreeItem> myItems = new List<TreeItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Tree"/> class.
        /// </summary>
        public Tree()
        {
            // Only the component container and the scale mode are set up here; items are added
            // afterwards through AddItem.
            InitializeComponent();
        }

        /// <summary>
        /// Gets all children nodes at level-1.
        /// </summary>
        public TreeItem[] Items
        {
            get
            {
                // A copy is returned, so callers cannot add or remove top-level items except
                // through AddItem.
                return myItems.ToArray();
            }
        }

        /// <summary>
        /// Adds a item to the current Tree at level-1.
        /// </summary>
        /// <param name="id">The UIAutomationIdProperty</param>
        /// <param name="name">The UIAutomationNameProperty</param>
        public TreeItem AddItem(string id, string name)
        {
            // Re-calculating heigth according to alredy existing items
            int Y = 0;
            // Each new item goes directly under the whole subtree of the items before it.
            // BoundingRectangle heights include the descendants, and an item that grows later moves
            // the items after it down.
            foreach (TreeItem item in myItems)
            {
                Y += item.BoundingRectangle.Height;
            }

            // Adding the item
            TreeItem newItem = new TreeItem(id, name, this.Width, Y);
            newItem.mySiblings = myItems;
            // The control width is taken at this moment; resizing the Tree afterwards does not
            // resize items that already exist.
            myItems.Add(newItem);
            this.Invalidate();
            return newItem;
        }

        /// <summary>
        /// Gets the value of the item located at the given Point.
        /// </summary>
        /// <param name="clientPoint">The Point used to search the item.</param>
        /// <returns>A <see cref="TreeItem"/> if exists, a null otherwise</returns>
        public TreeItem ValueFromPoint(Point clientPoint)
        {
            // Called through the automation mapping ("ValueFromPointProperty"); null means no item
            // is under the point.
            return this.GetClickedItem(clientPoint);
        }

        /// <summary>
        /// Gets the first <see cref="TreeItem"/> that contains the given <see cref="Point"/>
        /// </summary>
        /// <param name="location">The location to search for.</param>
        /// <returns>The <see cref="TreeItem"/> if exists. Null otherwise.</returns>
        private TreeItem GetClickedItem(Point location)
        {
            TreeItem item = null;
            // Only top-level items are tested. Each one's rectangle includes its children, so a
            // point on a child returns the top-level item that contains it.
            foreach (TreeItem child in this.myItems)
            {
                Rectangle rect = child.BoundingRectangle;
                if (rect.Contains(location))
                {
                    item = child;
                    break;
                }
            }

            return item;
        }

        /// <summary>
        /// Draw the <see cref="TreeItem"/> collection.
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Items are drawn first and base.OnPaint runs after, so Paint event handlers draw on
            // top of the items.
            DrawItem(e.Graphics, myItems);
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws the elements of a collection recursively.
        /// </summary>
        /// <param name="graphics">The used to draw the items.</param>
        /// <param name="items">The elements to render recursively.</param>
        private void DrawItem(Graphics graphics, IList<TreeItem> items)
        {
            foreach (TreeItem item in items)
            {
                // Draw item
                item.Draw(graphics);

                // If has child, draw child
                if (item.Items.Length > 0)
                {
                    // A child's rectangle lies inside its parent's rectangle, so the child is
                    // drawn over the lower part of the parent's outline.
                    this.DrawItem(graphics, item.Items);
                }
            }
        }

        /// <summary>
        /// Sets the IRawElementProviderSimple implementation for automation testing.
        /// </summary>
        /// <param name="m">The Message from the OS.</param>
        protected override void WndProc(ref Message m)
        {
            const int WM_GETOBJECT = 0x003D;
            // WM_GETOBJECT is the message UI Automation sends to ask a window for its provider.
            // Every other message goes through normal handling.
            if (m.Msg == WM_GETOBJECT)
            {
                m.Result = AutomationInteropProvider.ReturnRawElementProvider(
                    m.HWnd, m.WParam, m.LParam, this.Provider);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Gets the automation Provider for this Control.
        /// </summary>
        private IRawElementProviderSimple Provider
        {
            get
            {
                // The provider is created on the first automation request and then kept for the
                // life of the control.
                if (this.provider == null)
                {
                    this.provider = new ControlProvider(this, ConfigFiles.TreeControlApiMapping);
                }

                return this.provider;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
