namespace TreeControl
{
    using AutomationFramework;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;

    /// <summary>
    /// Every caller that creates or uses this type must have full trust.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class MeasurementControl : UserControl
    {
        /// <summary>
        /// The tooltip stays visible for at most 5000 ms.
        /// </summary>
        private const int AUTO_POP_DELAY = 5000;

        ///<summary>The Automation Framework interface implementation for this Control.</summary>
        private ControlProvider provider = null;

        /// <summary>Event raised to notify that the Control has changed its height.</summary>
        public event EventHandler<HeightChangedEventArgs> HeightChanged;

        ///<summary>Event raised to notify that a node was collapsed.</summary>
        public event EventHandler<NodeClickedEventArgs> NodeCollapsed;

        ///<summary>Event raised to notify that a double click event ocurred for a node.</summary>
        public event EventHandler<NodeClickedEventArgs> NodeDoubleClicked;

        ///<summary>Event raised to notify that a node was expanded.</summary>
        public event EventHandler<NodeClickedEventArgs> NodeExpanded;

        ///<summary>Event raised to notify that a node was selected.</summary>
        public event EventHandler<NodeClickedEventArgs> NodeSelected;

        ///<summary>Holds the collection of Child measurements items.</summary>
        public IDictionary<string, MeasurementItem> myMeasurementsCollection = new Dictionary<string, MeasurementItem>();
        /// <summary>
        /// The first item added becomes the header. It is always in the dictionary and is drawn
        /// even when the control is collapsed.
        /// </summary>
        private MeasurementItem myHeaderItem;

        private StepState myHeaderState = StepState.NonActive;
        private InteractionState myInteractionState = InteractionState.Enabled;
        /// <summary>
        /// The tooltip shows after a 200 ms hover, and shows again after 100 ms when the pointer
        /// moves between items.
        /// </summary>
        private const int INITIAL_DELAY = 200;
        private const int RESHOW_DELAY = 100; 
        private ToolTip myToolTip;
        private string myId;
        private bool myIsExpanded;
        /// <summary>
        /// This flag is never set in this class, so the NonActive, Failed, Completed and Active
        /// states always change the expanded state.
        /// </summary>
        private bool myExpandActive;
        private Size myDefaultSize;
        private Size myFlexibleSize;
        private Point myInitialPoint;
        private Point myFinalPoint;

        ///<summary>Initializes a new instance of the <see cref="MeasurementControl"/> class.</summary>
        ///<param name="id">The UIAutomation unique identifier.</param>
        public MeasurementControl(string id)
        {
            //the first parameter is not null or empty
            if (string.IsNullOrEmpty(id))
            {
                // A null or empty id throws here, because Id also becomes the control Name that
                // automation looks up.
                throw new ArgumentNullException("id", "id cannot be null or empty.");
            }
            //enable double buffer to avoid flicker when drawing control
            this.SetStyle(ControlStyles.Selectable, true);
            // The control starts at size zero and only gets a height once the header is added.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            //double Buffer
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();

            //class properties
            this.Id = id;
            this.BackColor = Configurations.MenuItemBackColor;
            // All three sizes start empty. Until the header exists, the control has no visible
            // area.
            this.myDefaultSize = this.Size = this.myFlexibleSize = new Size();

            //control properties
            myToolTip = new ToolTip();
            this.SetToolTipDelays();
            this.myToolTip.ShowAlways = true;
        }

        /// <summary>
        /// Gets or sets the unique identification of the <see cref="MeasurementControl"/>.
        /// </summary>
        public string Id
        {
            get
            {
                return myId;
            }

            set
            {
                this.myId = value;
                // Name is kept equal to Id, so automation can find the control by either property.
                this.Name = myId; //set controls name cause in case of automation case to use only one property
            }
        }

        ///<summary>Sets wether this control is expanded or not.</summary>
        public bool IsExpanded
        {
            get
            {
                return this.myIsExpanded;
            }

            set
            {
                //if value has changed && HeaderedItemCollection has more than one element
                if (this.myIsExpanded != value && this.myMeasurementsCollection.Count > 1)
                {
                    //set flag                    
                    this.myIsExpanded = value;
                    //set Header expanded icon
                    this.myHeaderItem.IsExpanded = this.myIsExpanded;

                    // Only the expand icon area is invalidated here; the change of Size repaints
                    // the rest.
                    this.Invalidate(this.myHeaderItem.ExpandIconBounds);

                    // How much the height changes. With a 30-pixel header and four items (flexible
                    // height 120), expanding gives +90 and collapsing gives -90.
                    int change = this.myFlexibleSize.Height - this.myDefaultSize.Height;
                    //if now expanded, grow to flexible size.  
                    if (this.myIsExpanded)
                    {
                        foreach (MeasurementItem item in this.myMeasurementsCollection.Values)
                        {
                            // Item rectangles are recalculated before Size changes, so the paint
                            // and hit tests that follow use the current layout.
                            item.CalculateRectangles();
                        }

                        // The flexible size is only correct once FinalizeCreation has run; before
                        // that it equals the default size, so change is 0 and no event is raised.
                        this.Size = this.myFlexibleSize;
                    }
                    else //now collapsed, shrink to default size
                    {
                        this.Size = this.myDefaultSize;
                        // The sign is flipped so that HeightChanged gets a negative value when the
                        // control shrinks.
                        change = -change;
                    }

                    //raise event
                    if (change != 0)
                    {
                        // HeightChanged is raised before NodeExpanded or NodeCollapsed, so
                        // listeners can lay out again before they react to the node event.
                        if (this.HeightChanged != null)
                        {
                            HeightChangedEventArgs args = new HeightChangedEventArgs(change);
                            this.HeightChanged(this, args);
                        }

                        EventHandler<NodeClickedEventArgs> eventHandler =
                            this.myIsExpanded ? this.NodeExpanded : this.NodeCollapsed;
                        if (eventHandler != null)
                        {
                            NodeClickedEventArgs args = new NodeClickedEventArgs(this.Id);
                            eventHandler(this, args);
                        }
                    }
                }
            }
        }

        ///<summary>Sets wether this control is selected or not.</summary>
        public bool IsSelected
        {
            get
            {
                // The header must exist before this is read or set; with no items added, this
                // throws NullReferenceException.
                return this.myHeaderItem.IsSelected;
            }

            set
            {
                this.myHeaderItem.IsSelected = value;
            }
        }

        ///<summary>Sets the header item state.</summary>        
        public StepState HeaderState
        {
            get
            {
                return myHeaderState;
            }

            set
            {
                this.myHeaderState = value;
                // Every assignment runs the state logic, even when the value is the same as
                // before.
                this.SetMeasurementsState(myHeaderState);
            }
        }

        /// <summary>
        /// Add a <see cref="MeasurementItem"/> to the <see cref="MeasurementControl"/>.
        /// </summary>
        /// <param name="id">The UIAutomationIdProperty.</param>
        /// <param name="text">The text to display.</param>
        /// <param name="type">The type of MeasurementItem.</param>
        /// <param name="behavior">The Behavior of the MeasurementItem.</param>
        public void AddMeasurementItem(string id, string text, MeasurementType type, Behavior behavior)
        {
            //set Y and X according to the newly added element
            int Y = myMeasurementsCollection.Count * Configurations.ItemHeight;

            //if width equals default
            if (this.Width <= 0)
            {
                // A control with no width yet gets the default item width before its first item is
                // created.
                this.Width = Configurations.ItemWidth;
            }

            //creation
            MeasurementItem item = new MeasurementItem(id, text, type, behavior, this.Width, Y);

            //associate the parent.
            item.SetParent(this);

            //add
            myMeasurementsCollection.Add(item.IdFromXmlMatadata, item);

            // first item is the header
            if (myHeaderItem == null)
            {
                // Only the first item goes through this block. It becomes the header, with no
                // indent and with the auto icon enabled.
                myHeaderItem = item;
                myHeaderItem.IsAutoIconEnabled = true;
                myHeaderItem.Indent = 0;
                myHeaderItem.CalculateRectangles();

                ////Set our properties according To Header item.
                myHeaderItem.Id = Id;
                // The control text and the tooltip both come from the header label.
                this.Text = this.myHeaderItem.Label;

                this.myToolTip.SetToolTip(this, this.myHeaderItem.Label);

                //initially, default size equal to flexible size
                this.myDefaultSize = this.Size = this.myFlexibleSize = new Size(this.Width, Configurations.ItemHeight);
            }
        }

        /// <summary>
        /// Once <see cref="MeasurementItem"/> elements have been added, this method finishes the creation of the <see cref="MeasurementControl"/>.
        /// </summary>
        public void FinalizeCreation()
        {
            //calculating element's size;
            //at least one for header always
            int height = Configurations.ItemHeight;

            //then add ItemHeight times the Item's count
            if (this.myMeasurementsCollection.Count > 0)
            {
                // The height counts every item including the header: 4 items × 30 = 120.
                height *= this.myMeasurementsCollection.Count;
            }

            //set the new size   
            this.myFlexibleSize = new Size(this.myFlexibleSize.Width, height);

            //now caculate vertical line coordinates
            this.CalculatePoints();
        }

        /// <summary>
        /// Gets the value of the specified location.
        /// </summary>
        /// <param name="clientPoint">The location of the point.</param>
        /// <returns>The value contained in the point.</returns>
        public MeasurementItem ValueFromPoint(Point clientPoint)
        {
            return this.GetClickedItem(clientPoint);
        }

        /// <summary>
        /// On Size Changed event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            foreach (MeasurementItem item in this.myMeasurementsCollection.Values)
            {
                // Each item takes the control's full width whenever the control is resized,
                // including resizes caused by expanding or collapsing.
                item.Width = this.Width;
                item.CalculateRectangles();
            }

            base.OnSizeChanged(e);
        }

        /// <summary>On Parent Changed event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnParentChanged(EventArgs e)
        {
            // Parent is assigned back to its current value; the work of the event is done by the
            // base call.
            Control parent = this.Parent;
            if (parent != null)
            {
                this.Parent = parent;
            }

            base.OnParentChanged(e);
        }

        /// <summary>On Back Color Changed event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            foreach (MeasurementItem item in this.myMeasurementsCollection.Values)
            {
                // Items follow the control's background color, including the color set in the
                // constructor (before any items exist, so it applies to none then).
                item.BackColor = this.BackColor;
            }

            base.OnBackColorChanged(e);
        }

        /// <summary>On Leave event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnLeave(EventArgs e)
        {
            foreach (MeasurementItem item in this.myMeasurementsCollection.Values)
            {
                // Selection is cleared on every item when focus leaves the control, and each label
                // is repainted.
                item.IsSelected = false;
                this.Invalidate(item.LabelBounds);
            }

            base.OnLeave(e);
        }

        /// <summary>OnMouseLeave event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.myToolTip.Hide(this);
            base.OnMouseLeave(e);
        }

        /// <summary>OnMouseMove event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            //avoid showing tip when drag operation has benn detected
            if (e.Button != MouseButtons.None)
            {
                this.myToolTip.Hide(this);
                return;
            }

            //get clicked point
            Point clickedPoint = e.Location;

            //get menu item associated
            MeasurementItem item = this.GetClickedItem(clickedPoint);
            if (item == null)
            {
                //hide tip
                this.myToolTip.Hide(this);
                return;
            }
            else
            {
                #region Force Show ToolTip
                //do not show tip when already shown
                if (string.Compare(this.myToolTip.GetToolTip(this), item.ToolTip) == 0)
                {
                    return;
                }

                string tipForText = item.ToolTip;

                // An item with a null or empty tip leaves the previous tip text assigned.
                if (!string.IsNullOrEmpty(tipForText))
                {
                    //first hide because calling SetToolTip already has shown tip
                    this.myToolTip.Hide(this);

                    //associate text to whole client area
                    this.myToolTip.SetToolTip(this, tipForText);

                    //hide again so it can appear when showing the next tip
                    this.myToolTip.Hide(this);
                }
                #endregion
            }
        }

        /// <summary>On Click event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnClick(EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            //check that it was a left click
            if (me == null || me.Button != MouseButtons.Left)
            {
                return;
            }

            //invoke handler
            this.ClickHandler(me);

            //call base implementation
            base.OnClick(e);
        }

        /// <summary>On Double-Click event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            //check that it was a left click
            if (me == null || me.Button != MouseButtons.Left)
            {
                return;
            }

            //invoke handler
            this.DoubleClickHandler(me);

            //call base implementation
            base.OnDoubleClick(e);
        }

        /// <summary>On Paint event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //if expanded paint all items
            if (this.IsExpanded)
            {
                foreach (var item in this.myMeasurementsCollection.Values)
                {
                    item.Draw(e.Graphics);
                }

                //draw conection line
                e.Graphics.DrawLine(Configurations.VerticalLinePen, this.myInitialPoint, this.myFinalPoint);
            }
            else //not expanded only paint header item
            {
                if (this.myHeaderItem != null)
                {
                    this.myHeaderItem.Draw(e.Graphics);
                }
            }

            base.OnPaint(e);
        }

        /// <summary>Prevents "return" keypress to effect control.</summary>
        /// <param name="msg">The message.</param>
        /// <returns>True if is overriden, false otherwise.</returns>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public override bool PreProcessMessage(ref Message msg)
        {
            // 256 is WM_KEYDOWN and 260 is WM_SYSKEYDOWN. For these, false is returned, so the key
            // is not preprocessed and goes on to normal key handling.
            if (msg.Msg != 256 && msg.Msg != 260)
            {
                return base.PreProcessMessage(ref msg);
            }
            else
            {
                Trace.WriteLine("HeaderedItem-PreProcessMessage-OnKeyPress");
                return false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.myToolTip != null)
                {
                    // Tooltip associations are removed before the tooltip is disposed, and the
                    // field is set to null so a second Dispose skips this block.
                    this.myToolTip.RemoveAll();
                    this.myToolTip.Dispose();
                    this.myToolTip = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>Invokes the ClickCommand.</summary>
        private void ClickHandler(MouseEventArgs args)
        {
            //force hide
            this.myToolTip.Hide(this);

            //get clicked point
            Point clickedPoint = args.Location;

            //get menu item associated
            MeasurementItem item = this.GetClickedItem(clickedPoint);
            if (item != null)
            {
                //Get the HitArea clicked
                HitArea hitArea = item.GetHitArea(clickedPoint);
                // A click on the expand icon only toggles; it never selects the item.
                if (hitArea == HitArea.ExpandIcon)
                {
                    //invert Expanded property
                    this.IsExpanded = !this.IsExpanded;
                }
                else
                {
                    bool selected = false;
                    foreach (MeasurementItem child in this.myMeasurementsCollection.Values)
                    {
                        if (child != item)
                        {
                            child.IsSelected = false;
                        }
                        else
                        {
                            // While the control is disabled, clicking a group item toggles
                            // expansion instead of selecting it.
                            if (this.myInteractionState == InteractionState.Disabled &&
                                child.MeasurementType == MeasurementType.MeasurementGroup)
                            {
                                //toggle expanded/collapsed states
                                this.IsExpanded = !this.IsExpanded;
                                //do not repaint control
                            }
                            else
                            {
                                child.IsSelected = true;
                                selected = true;
                            }
                        }

                        // Every label is invalidated, including the labels that lost their
                        // selection.
                        this.Invalidate(child.LabelBounds);
                    }

                    if (selected)
                    {
                        if (this.myInteractionState == InteractionState.Enabled && this.NodeSelected != null)
                        {
                            // While the step is Active, only the header raises NodeSelected. The
                            // header's Id is the control Id (see AddMeasurementItem).
                            if (this.myHeaderState != StepState.Active ||
                                string.Compare(myHeaderItem.Id, item.Id) == 0)
                            {
                                NodeClickedEventArgs nodeArgs = new NodeClickedEventArgs(item.Id);
                                this.NodeSelected(this, nodeArgs);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Handles the DoubleClick event.</summary>
        private void DoubleClickHandler(MouseEventArgs args)
        {
            //force hide
            this.myToolTip.Hide(this);

            //get clicked point
            Point clickedPoint = args.Location;

            //get menu item associated
            MeasurementItem item = this.GetClickedItem(clickedPoint);
            if (item != null)
            {
                if (this.NodeDoubleClicked != null)
                {
                    NodeClickedEventArgs nodeArgs = new NodeClickedEventArgs(item.Id);
                    this.NodeDoubleClicked(this, nodeArgs);
                }
            }
        }

        ///<summary>Gets the <see cref="MeasurementItem"/> that contains the given location.</summary>
        ///<param name="location">The location to search for.</param>
        ///<returns>The <see cref="MeasurementItem"/> if exists. Null otherwise.</returns>
        private MeasurementItem GetClickedItem(Point location)
        {
            MeasurementItem item = null;
            // Rows do not overlap, so the first match is the only match. Hidden child rows keep
            // their rectangles while collapsed, so hit tests can match them then.
            foreach (MeasurementItem child in this.myMeasurementsCollection.Values)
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

        /// <summary>Sets the delays for the tip's event handling.</summary>
        private void SetToolTipDelays()
        {
            myToolTip.AutoPopDelay = AUTO_POP_DELAY;
            myToolTip.InitialDelay = INITIAL_DELAY;
            myToolTip.ReshowDelay = RESHOW_DELAY;
        }

        /// <summary>When Header it's created, locate points for drawing vertical line.</summary>
        private void CalculatePoints()
        {
            Rectangle expanded = this.myHeaderItem.ExpandIconBounds;
            int expandIconHeight = Configurations.ExpandedIcon.Height;
            int iconRectHeight = Configurations.IconDefaultSize.Height;
            // How far the icon image sits from the top of its icon rectangle: for a 17-pixel
            // rectangle and an 11-pixel image, (17 - 11) / 2 = 3.
            int iconDelta = (iconRectHeight - expandIconHeight) / 2;
            int x = expanded.Left + (expanded.Width / 2);
            int delta = expanded.Height - (expandIconHeight + iconDelta);
            // The line starts at the bottom edge of the expand image, in the middle of the icon,
            // and runs to the bottom of the expanded control.
            this.myInitialPoint = new Point(x, expanded.Bottom - delta);
            this.myFinalPoint = new Point(x, this.myFlexibleSize.Height);
        }

        /// <summary>Sets <see cref="MeasurementItem"/> states.</summary>
        /// <param name="requestedState">The state requested.</param>
        private void SetMeasurementsState(StepState requestedState)
        {
            // For the expand, collapse, enable and disable requests the state is left as it is; it
            // is still written back below.
            State state = this.myHeaderItem.ItemState;  //get current state
            bool setAll = false;                        //sets it for all or just the header.
            //set state
            switch (requestedState)
            {
                case StepState.NonActive:
                    state = State.Unchecked;
                    //if Active state has take control of expanded status, don't set
                    if (!myExpandActive)
                    {
                        this.IsExpanded = false;
                    }

                    break;
                case StepState.Failed:
                    state = State.Failed;
                    //if Active state has take control of expanded status, don't set
                    if (!myExpandActive)
                    {
                        this.IsExpanded = false;
                    }

                    break;
                case StepState.Completed:
                    state = State.Checked;
                    //if Active state has take control of expanded status, don't set
                    if (!myExpandActive)
                    {
                        this.IsExpanded = false;
                    }

                    break;
                case StepState.Active:
                    state = State.Active;
                    //if Active state has take control of expanded status, don't set
                    if (!myExpandActive)
                    {
                        this.IsExpanded = true;
                    }

                    break;
                case StepState.Collapsed:
                    // Explicit collapse and expand requests ignore myExpandActive.
                    this.IsExpanded = false;
                    break;
                case StepState.Expanded:
                    this.IsExpanded = true;
                    break;
                case StepState.Disabled:
                    this.myInteractionState = InteractionState.Disabled;
                    // Enable and disable apply to every item, while other requests only refresh
                    // the header's enabled state.
                    setAll = true;
                    break;
                case StepState.Enabled:
                    this.myInteractionState = InteractionState.Enabled;
                    setAll = true;
                    break;
            }

            //always set
            this.myHeaderItem.ItemState = state;

            //set state
            bool isEnabled = this.myInteractionState == InteractionState.Enabled;
            //same property for Disable
            if (setAll)
            {
                foreach (MeasurementItem item in this.myMeasurementsCollection.Values)
                {
                    item.IsEnabled = isEnabled;
                    this.Invalidate(item.LabelBounds);
                    this.Invalidate(item.AutoIconBounds);
                }
            }
            else
            {
                //set header enabled/disabled
                this.myHeaderItem.IsEnabled = isEnabled;
                //and repaint
                this.Invalidate(this.myHeaderItem.StateIconBounds);
                this.Invalidate(this.myHeaderItem.LabelBounds);
                this.Invalidate(this.myHeaderItem.AutoIconBounds);
            }
        }

        #region IAutomationPattrn

        /// <summary><para>Gets all elements containe in the Measurements Collection as an array.</para> 
        /// <para>Do not use a direct way due to syncronization issues.</para></summary>        
        public MeasurementItem[] Items
        {
            get
            {
                // A snapshot array is returned, so changes to the dictionary made later do not
                // affect it.
                MeasurementItem[] items = new MeasurementItem[myMeasurementsCollection.Values.Count];
                myMeasurementsCollection.Values.CopyTo(items, 0);
                return items;
            }
        }

        /// <summary>
        /// Sets the IRawElementProviderSimple implementation for automation testing.
        /// </summary>
        /// <param name="m">The Message from the OS.</param>
        protected override void WndProc(ref Message m)
        {
            const int WM_GETOBJECT = 0x003D;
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
                if (this.provider == null)
                {
                    // The automation mapping is read from the embedded resource on the first
                    // request only.
                    this.provider = new ControlProvider(this, ConfigFiles.MeasurementControlApiMapping);
                }

                return this.provider;
            }
        }                

        #endregion

    } //end measurement control
}
