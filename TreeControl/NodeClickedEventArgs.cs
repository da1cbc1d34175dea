namespace TreeControl
{
    using System;

    ///<summary>Provides data for <see cref="MeasurementControl.NodeExpanded"/>, 
    /// <see cref="MeasurementControl.NodeCollapsed"/> and <see cref="MeasurementControl.NodeSelected"/> events.</summary>
    public class NodeClickedEventArgs : EventArgs
    {
        /// <summary>Holds the Automation Id for a MeasurementItem.</summary>
        private string myId;

        ///<summary>Holds the Automation Id for a MeasurementItem's parent.</summary>
        private string myParentId;

        ///<summary>Holds the Automation Id for a MeasurementItem's Grandparent.</summary>
        private string myGrandParentId;

        ///<summary>Holds wether we are on the beforeclick or the after click reference.</summary>
        private bool myIsPause;

        /// <summary>Initializes a new instance of the <see cref="NodeClickedEventArgs"/> class.</summary>
        /// <param name="id">Node's Automation Id.</param>
        public NodeClickedEventArgs(string id)
            : this(id, null, null, false)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="NodeClickedEventArgs"/> class.</summary>
        /// <param name="id">Node's Automation Id.</param>
        /// <param name="parentId">Node's parent Automation Id.</param>
        public NodeClickedEventArgs(string id, string parentId)
            : this(id, parentId, null, false)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="NodeClickedEventArgs"/> class.</summary>
        /// <param name="id">Node's Automation Id.</param>
        /// <param name="parentId">Node's parent Automation Id.</param>
        /// <param name="isPause">Wether we are in the snapshot pause or not.</param>
        public NodeClickedEventArgs(string id, string parentId, bool isPause)
            : this(id, parentId, null, isPause)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="NodeClickedEventArgs"/> class.</summary>
        /// <param name="id">Node's Automation Id.</param>
        /// <param name="parentId">Node's parent Automation Id.</param>
        /// <param name="grandparentId">Node's grandparent Automation Id.</param>
        public NodeClickedEventArgs(string id, string parentId, string grandparentId)
            : this(id, parentId, grandparentId, false)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="NodeClickedEventArgs"/> class.</summary>
        /// <param name="id">Node's Automation Id.</param>
        /// <param name="parentId">Node's parent Automation Id.</param>
        /// <param name="grandparentId">Node's grandparent Automation Id.</param>
        /// <param name="isPause">Wether we are in the snapshot pause or not.</param>
        public NodeClickedEventArgs(string id, string parentId, string grandparentId, bool isPause)
        {
            // Any of the ids may be null. The shorter constructors pass null for the ids they do
            // not take and false for isPause.
            myId = id;
            myParentId = parentId;
            myGrandParentId = grandparentId;
            // The arguments are read-only after construction; no property has a setter.
            myIsPause = isPause;
        }

        ///<summary>Gets wether we are in the snapshot pause or not.</summary>
        public bool IsPause
        {
            // True only when the caller passed isPause; the MeasurementControl events always pass
            // false.
            get { return myIsPause; }
        }

        /// <summary>Gets Node's Automation Id.</summary>
        public string Id
        {
            get { return myId; }
        }

        /// <summary>Gets Node's parent Automation Id.</summary>
        public string ParentId
        {
            // Null when the event came from the one-argument constructor, which MeasurementControl
            // always uses.
            get { return myParentId; }
        }


        /// <summary>Gets Node's grandparent Automation Id.</summary>
        public string GrandparentId
        {
            get { return myGrandParentId; }
        }
    }
}
