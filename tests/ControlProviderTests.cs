/*
 * Checks the providers that Tree and MeasurementControl hand out, as an automation client would
 * meet them. Each test sends a control WM_GETOBJECT and takes back the provider that its handler
 * registered. It then reads properties, walks fragments and uses patterns. The constructor builds
 * a tree whose first top item holds two more, followed by a second top item, and a measurement
 * control with a header and one child, so every test starts from the same items. One test builds
 * its own ControlProvider from a JSON mapping to show which entry is used.
 */
using System;
using System.Reflection;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using AutomationFramework;
using TreeControl;
using Xunit;

namespace Tests
{
    /// <summary>ControlProvider's mapping rules, through the providers that the controls hand out.</summary>
    public class ControlProviderTests
    {
        private readonly Tree myTree = new Tree { Width = 120 };
        private readonly MeasurementControl myMeasurementControl = new MeasurementControl("measurements");

        public ControlProviderTests()
        {
            TreeItem fruits = myTree.AddItem("fruits", "Fruits");
            fruits.AddItem("apple", "Apple");
            fruits.AddItem("pear", "Pear");
            myTree.AddItem("grains", "Grains");
            myMeasurementControl.AddMeasurementItem("header", "Header", MeasurementType.MeasurementGroup, Behavior.Normal);
            myMeasurementControl.AddMeasurementItem("length", "Length", MeasurementType.ChildMeasurement, Behavior.Auto);
            myMeasurementControl.FinalizeCreation();
        }

        [Fact]
        public void AnElementsOwnEntry_GoesBeforeDefault()
        {
            // The mapping gives the TreeItem entry before Default. The tree itself falls to
            // Default and reads its Name member, while each item uses its own entry and reads Id.
            ControlProvider provider = new ControlProvider(myTree,
                "{ \"ApiMapping\": [ { \"TreeItem\": { \"UIA_NamePropertyId\": \"Id\" } }, { \"Default\": { \"UIA_NamePropertyId\": \"Name\" } } ] }");
            // Set after the provider is built, so the expected "tree" shows the member is read
            // when the property is asked for, not when the provider is made.
            myTree.Name = "tree";

            Assert.Equal("tree", provider.GetPropertyValue(AutomationElementIdentifiers.NameProperty.Id));
            Assert.Equal("fruits", provider.Navigate(NavigateDirection.FirstChild).GetPropertyValue(AutomationElementIdentifiers.NameProperty.Id));
        }

        [Fact]
        public void Properties_ComeFromTheMappedMembers_AndAMissingMemberGivesNone()
        {
            IRawElementProviderFragment control = ProviderOf(myMeasurementControl);
            IRawElementProviderFragment item = control.Navigate(NavigateDirection.LastChild);

            // The control's AutomationId and Name both give the string the control was built with.
            Assert.Equal("measurements", control.GetPropertyValue(AutomationElementIdentifiers.AutomationIdProperty.Id));
            Assert.Equal("measurements", control.GetPropertyValue(AutomationElementIdentifiers.NameProperty.Id));
            // A null here means the provider answers nothing for the property, rather than a
            // default such as false.
            Assert.Null(control.GetPropertyValue(AutomationElementIdentifiers.IsEnabledProperty.Id));
            Assert.Equal("Length", item.GetPropertyValue(AutomationElementIdentifiers.NameProperty.Id));
            Assert.Equal("length", item.GetPropertyValue(AutomationElementIdentifiers.AutomationIdProperty.Id));
            Assert.Equal(true, item.GetPropertyValue(AutomationElementIdentifiers.IsEnabledProperty.Id));
            Assert.Null(ProviderOf(myTree).GetPropertyValue(AutomationElementIdentifiers.AutomationIdProperty.Id));
        }

        [Fact]
        public void TheControl_HasItsMappedControlTypeAndClassName_AndItemsAreCustom()
        {
            IRawElementProviderFragment tree = ProviderOf(myTree);

            // The tree is expected to report ToolBar as its control type, while its class name is
            // "Tree".
            Assert.Equal(ControlType.ToolBar.Id, tree.GetPropertyValue(AutomationElementIdentifiers.ControlTypeProperty.Id));
            Assert.Equal("Tree", tree.GetPropertyValue(AutomationElementIdentifiers.ClassNameProperty.Id));
            Assert.Equal(ControlType.Custom.Id, tree.Navigate(NavigateDirection.FirstChild).GetPropertyValue(AutomationElementIdentifiers.ControlTypeProperty.Id));
            Assert.Equal(ControlType.DataGrid.Id, ProviderOf(myMeasurementControl).GetPropertyValue(AutomationElementIdentifiers.ControlTypeProperty.Id));
        }

        [Fact]
        public void Navigate_WalksTheItemsAndTheirItems()
        {
            IRawElementProviderFragment tree = ProviderOf(myTree);
            IRawElementProviderFragment fruits = tree.Navigate(NavigateDirection.FirstChild);
            IRawElementProviderFragment pear = fruits.Navigate(NavigateDirection.LastChild);

            // Pear's previous sibling is Apple and Pear has no next sibling, so sibling walks stay
            // within Fruits' items.
            Assert.Equal("Apple", Name(pear.Navigate(NavigateDirection.PreviousSibling)));
            Assert.Null(pear.Navigate(NavigateDirection.NextSibling));
            // Going up to Fruits first reaches Grains, the next top-level item.
            Assert.Equal("Grains", Name(pear.Navigate(NavigateDirection.Parent).Navigate(NavigateDirection.NextSibling)));
            // Same checks object identity: the parent of a top item is the very provider the tree
            // handed out, not an equal copy.
            Assert.Same(tree, fruits.Navigate(NavigateDirection.Parent));
            // The header, the measurement control's first child, has no children, so Length is its
            // sibling rather than nested under it.
            Assert.Null(ProviderOf(myMeasurementControl).Navigate(NavigateDirection.FirstChild).Navigate(NavigateDirection.FirstChild));
            // xUnit compares the arrays element by element, so their contents must differ, not
            // just the array objects.
            Assert.NotEqual(fruits.GetRuntimeId(), pear.GetRuntimeId());
        }

        [Fact]
        public void TheValue_IsTheNameOfWhatValueFromPointFindsThere_ReadAndWritten()
        {
            IRawElementProviderFragment tree = ProviderOf(myTree);
            IRawElementProviderFragment apple = tree.Navigate(NavigateDirection.FirstChild).Navigate(NavigateDirection.FirstChild);
            IRawElementProviderFragment length = ProviderOf(myMeasurementControl).Navigate(NavigateDirection.LastChild);
            myMeasurementControl.IsExpanded = true;

            Assert.Equal("Fruits", Value(tree).Value);
            // Apple's value is "Fruits", not its own label, so the value is not simply the
            // element's Name.
            Assert.Equal("Fruits", Value(apple).Value);
            // Writing through the pattern renames the item in the control itself. Items[1] is
            // Length, which follows the header at index 0.
            Value(length).SetValue("Updated Node");

            Assert.Equal("Updated Node", myMeasurementControl.Items[1].Label);
            Assert.Equal("Updated Node", Value(length).Value);
        }

        [Fact]
        public void ExpandCollapse_IsServedOnlyWhereTheControlHasIsExpanded()
        {
            IRawElementProviderFragment control = ProviderOf(myMeasurementControl);
            IExpandCollapseProvider expandCollapse = (IExpandCollapseProvider)control.GetPatternProvider(ExpandCollapsePatternIdentifiers.Pattern.Id);

            // Expand sets the control's IsExpanded, and the state reported afterwards matches it.
            expandCollapse.Expand();
            Assert.True(myMeasurementControl.IsExpanded);
            Assert.Equal(ExpandCollapseState.Expanded, expandCollapse.ExpandCollapseState);
            expandCollapse.Collapse();

            Assert.Equal(ExpandCollapseState.Collapsed, expandCollapse.ExpandCollapseState);
            // Tree offers no ExpandCollapse pattern, so GetPatternProvider gives null.
            Assert.Null(ProviderOf(myTree).GetPatternProvider(ExpandCollapsePatternIdentifiers.Pattern.Id));
        }

        /// <summary>Sends the control WM_GETOBJECT, and takes the provider that it answers with.</summary>
        private static IRawElementProviderFragment ProviderOf(Control control)
        {
            // Uses the same message and arguments that RemoteElement.ForControl sends. Reading
            // Handle creates the window handle if the control has none yet, since these controls
            // are never shown.
            Message message = Message.Create(control.Handle, 0x003D, IntPtr.Zero, new IntPtr(-25));
            // Delivered straight to the control's window target on this thread, so any provider is
            // registered before the call returns.
            control.WindowTarget.OnMessage(ref message);
            // TakeReturned is internal, so it is reached through reflection. It removes the
            // provider it finds, so every call sends the message again, and it gives null when the
            // result matches no registered handle.
            MethodInfo take = typeof(AutomationInteropProvider).GetMethod("TakeReturned", BindingFlags.Static | BindingFlags.NonPublic);
            // The cast assumes the control answered with a fragment provider; a null take casts to
            // null.
            return (IRawElementProviderFragment)take.Invoke(null, new object[] { message.Result });
        }

        private static string Name(IRawElementProviderSimple element)
        {
            return (string)element.GetPropertyValue(AutomationElementIdentifiers.NameProperty.Id);
        }

        private static IValueProvider Value(IRawElementProviderSimple element)
        {
            // Gives null when the element has no Value pattern.
            return (IValueProvider)element.GetPatternProvider(ValuePatternIdentifiers.Pattern.Id);
        }
    }
}
