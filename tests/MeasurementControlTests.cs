/*
 * Exercises MeasurementControl through its public members and, where only protected or private
 * access exists, through reflection. Each test gets a control holding one group header, and the
 * constructor logs every height, expand, collapse, select and double-click event as a short string
 * in myEvents. Tests can therefore assert both the final state and the exact order of
 * notifications. AddChildren adds three child rows and calls FinalizeCreation, after which the
 * tests expect 30-pixel rows: 30 collapsed, 120 expanded. Clicks go through OnMouse, which calls
 * the protected Control handlers directly instead of sending real mouse input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TreeControl;
using Xunit;

namespace Tests
{
    public class MeasurementControlTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this control and myEvents start empty
        /// every time.
        /// </summary>
        private readonly MeasurementControl myControl = new MeasurementControl("control");
        private readonly List<string> myEvents = new List<string>();

        public MeasurementControlTests()
        {
            // The logged ids show that node events report the control's own id ("control") for the
            // header and the item id for a child.
            myControl.HeightChanged += (sender, e) => myEvents.Add("height " + e.Delta);
            myControl.NodeExpanded += (sender, e) => myEvents.Add("expanded " + e.Id);
            myControl.NodeCollapsed += (sender, e) => myEvents.Add("collapsed " + e.Id);
            myControl.NodeSelected += (sender, e) => myEvents.Add("selected " + e.Id);
            myControl.NodeDoubleClicked += (sender, e) => myEvents.Add("double " + e.Id);
            myControl.AddMeasurementItem("header", "Header", MeasurementType.MeasurementGroup, Behavior.Auto);
        }

        /// <summary>
        /// Item 0 is the group header added in the constructor, and children follow from index 1.
        /// </summary>
        private MeasurementItem Header
        {
            get { return myControl.Items[0]; }
        }

        [Fact]
        public void IsExpanded_ChangesTheHeight_ThenRaisesTheNodeEvent()
        {
            AddChildren();

            myControl.IsExpanded = true;
            // The expected height is 30 for the header plus 3 × 30 for the children, so the
            // HeightChanged delta is 90.
            Assert.Equal(120, myControl.Height);
            myControl.IsExpanded = false;

            Assert.Equal(30, myControl.Height);
            // In both directions, the height change is expected before the node event.
            Assert.Equal(new[] { "height 90", "expanded control", "height -90", "collapsed control" }, myEvents);
        }

        [Fact]
        public void IsExpanded_WithTheHeaderAlone_DoesNothing()
        {
            myControl.FinalizeCreation();

            // With no children there is nothing to show, so the property is expected to stay false
            // and no event to fire.
            myControl.IsExpanded = true;

            Assert.False(myControl.IsExpanded);
            Assert.Empty(myEvents);
        }

        [Theory]
        [InlineData(StepState.Completed)]
        [InlineData(StepState.Failed)]
        [InlineData(StepState.NonActive)]
        public void HeaderState_ActiveExpands_AndTheEndStatesCollapse(StepState endState)
        {
            AddChildren();

            // Active is expected to force the group open, and each end state in the data to force
            // it shut.
            myControl.HeaderState = StepState.Active;
            Assert.True(myControl.IsExpanded);
            myControl.HeaderState = endState;

            Assert.False(myControl.IsExpanded);
        }

        [Fact]
        public void HeaderState_Disabled_MakesAClickOnTheGroupToggle_AndEnabledUndoesIt()
        {
            AddChildren();

            myControl.HeaderState = StepState.Disabled;
            // While Disabled, a label click is expected to toggle the group instead of selecting
            // the header.
            Click(Header.LabelBounds);
            Assert.True(myControl.IsExpanded);
            Assert.False(Header.IsSelected);

            myControl.HeaderState = StepState.Enabled;
            // Once Enabled, the same click selects the header and leaves the group expanded, so
            // only one selected event is added.
            Click(Header.LabelBounds);

            Assert.True(myControl.IsExpanded);
            Assert.True(Header.IsSelected);
            Assert.Equal(new[] { "height 90", "expanded control", "selected control" }, myEvents);
        }

        [Fact]
        public void Clicks_SelectALabel_ToggleOnTheExpandIcon_AndReportADoubleClick()
        {
            AddChildren();

            // Clicking the expand icon opens the group; Items[2] is child "b", which then gets the
            // single and double click.
            Click(Header.ExpandIconBounds);
            MeasurementItem second = myControl.Items[2];
            Click(second.LabelBounds);
            OnMouse("OnDoubleClick", second.LabelBounds);

            Assert.True(myControl.IsExpanded);
            Assert.True(second.IsSelected);
            Assert.False(Header.IsSelected);
            Assert.Equal(new[] { "height 90", "expanded control", "selected b", "double b" }, myEvents);
        }

        [Fact]
        public void ValueFromPoint_GivesTheItemOfTheRow()
        {
            AddChildren();
            myControl.IsExpanded = true;

            // Row 1 spans y 30 to 59, so y 35 lands on child "a"; y 125 is past the 120-pixel
            // expanded height and gives null.
            Assert.Same(myControl.Items[1], myControl.ValueFromPoint(new Point(5, 35)));
            Assert.Null(myControl.ValueFromPoint(new Point(5, 125)));
        }

        [Fact]
        public void GetHitArea_TellsTheIconsAndTheLabelApart()
        {
            Assert.Equal(HitArea.ExpandIcon, Header.GetHitArea(Center(Header.ExpandIconBounds)));
            Assert.Equal(HitArea.AutoIcon, Header.GetHitArea(Center(Header.AutoIconBounds)));
            Assert.Equal(HitArea.Label, Header.GetHitArea(Center(Header.LabelBounds)));
            // y 15 is the middle of the 30-pixel header row, and its last pixel column is expected
            // to lie outside both icons and the label.
            Assert.Equal(HitArea.None, Header.GetHitArea(new Point(Header.BoundingRectangle.Right - 1, 15)));
        }

        [Fact]
        public void Label_ChangedWhileExpanded_KeepsTheExpandedIcon()
        {
            AddChildren();
            myControl.IsExpanded = true;

            Header.Label = "Renamed";

            // Renaming is expected to leave the item's icon field pointing at the shared static
            // expanded icon.
            Assert.Same(Field("ourExpandedIcon", null), Field("myExpandCollapseIcon", Header));
        }

        [Fact]
        public void NeedToolTip_TellsWhetherTheLabelIsClipped()
        {
            // Forty wide characters are expected to overflow the label area, while the short
            // header fits.
            Header.Label = new string('W', 40);
            Assert.True(Header.NeedToolTip);

            Header.Label = "Header";
            Assert.False(Header.NeedToolTip);
        }

        private static object Field(string name, MeasurementItem item)
        {
            // Passing null as the item reads a static field, because reflection ignores the target
            // for static fields.
            return typeof(MeasurementItem).GetField(name, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
        }

        private static Point Center(Rectangle bounds)
        {
            return new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
        }

        private void AddChildren()
        {
            // Each child gets a different behavior, and the tests call FinalizeCreation after the
            // last addition.
            myControl.AddMeasurementItem("a", "A", MeasurementType.ChildMeasurement, Behavior.Normal);
            myControl.AddMeasurementItem("b", "B", MeasurementType.ChildMeasurement, Behavior.Series);
            myControl.AddMeasurementItem("c", "C", MeasurementType.ChildMeasurement, Behavior.AutoSeries);
            myControl.FinalizeCreation();
        }

        private void Click(Rectangle bounds)
        {
            OnMouse("OnClick", bounds);
        }

        /// <summary>Delivers a left click, or double click, at the center of the bounds.</summary>
        private void OnMouse(string handler, Rectangle bounds)
        {
            Point point = Center(bounds);
            // OnClick and OnDoubleClick are protected on Control, so reflection calls them
            // directly without a window or real input; both get a left button with click count 1.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(myControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }
    }
}
