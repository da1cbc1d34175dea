/*
 * Drives a separate running program, found by its process name, through UI Automation from a
 * WinForms panel, and logs results in the rich text box. The Find handler locates the process and
 * its top-level window, clicks that window's first button, and stores the tree and measurement
 * control children it finds. It then walks and edits the measurement control. myAutomationElement
 * is the current target: the Find handler and the control radio buttons write it, and every later
 * handler reads it. The action controls are enabled only after Find stores a measurement control,
 * and CloseDemoApp kills the process and restores the starting UI state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

using System.Windows.Automation;

namespace AutomationFrameworkDemo
{
    public partial class AutomationTesterForm : Form
    {
        #region Constructor for the Class AutomationTesterForm

        // Constructor for the Class
        public AutomationTesterForm()
        {
            InitializeComponent();
        }

        #endregion Constructor for the Class AutomationTesterForm

        #region Override(s)

        // Ensure that the demo app is also shut off when the tester is closed
        protected override void OnClosing(CancelEventArgs e)
        {
            // Killing the process first ensures the automated program does not outlive the tester,
            // whichever way the form is closed.
            CloseDemoApp();
            base.OnClosing(e);
        }
        #endregion Override(s)

        #region Event Handler(s)

        private void myButtonFindDemoApp_Click(object sender, EventArgs e)
        {
            // Get the Demo App Process
            Process[] processes = Process.GetProcessesByName("TreeControlTester");
            // GetProcessesByName returns an empty array rather than null when nothing matches, and
            // when several processes match, only the first is used.
            if (processes.Length == 0)
            {
                WriteInLog("Please run the Demo Application before running the Tester.");
                return;
            }
            // Kept so CloseDemoApp and OnClosing can kill this exact process later, even if the
            // window search below fails.
            myApplicationProcess = processes[0];

            // Find the DemoApp
            AutomationElement rootElement = AutomationElement.RootElement;
            AutomationElement targetApp = null;

            // Caps the window search at 50 tries with 100 ms sleeps, about five seconds of
            // polling, because the window may not be registered with automation yet.
            int iteration = 0;

            do
            {
                Console.WriteLine("Looking for TreeControlTester . . . ");
                // Only direct children of the desktop are searched, and the window name must match
                // exactly.
                targetApp = rootElement.FindFirst(
                    TreeScope.Children,
                    new PropertyCondition(
                        AutomationElement.NameProperty,
                        "TreeControl Tester Form"));

                iteration++;
                Thread.Sleep(100);
            }
            while ((targetApp == null) && (iteration < 50));

            // Reaching here with null means the process exists but its window never appeared, so
            // the action buttons stay disabled.
            if (targetApp == null)
            {
                WriteInLog("Please run the Demo Application before running the Tester.");
            }
            else
            {
                #region Invoke Pattern usage

                // Find the Run the Tree Test Button
                AutomationElement RunTreeTestButton = targetApp.FindFirst(
                    TreeScope.Children,
                    new PropertyCondition(
                        AutomationElement.ControlTypeProperty,
                        ControlType.Button));

                Thread.Sleep(1000);

                // Only the first Button-type child of the window is invoked, and if it has none,
                // this step is skipped.
                if (RunTreeTestButton != null)
                {
                    // Invoke Pattern
                    InvokePattern invokePattern =
                        RunTreeTestButton.GetCurrentPattern(InvokePattern.Pattern) as InvokePattern;

                    invokePattern.Invoke();
                }
                #endregion Invoke Pattern usage


                // Both lookups match ClassName among direct children of the window only, so either
                // may come back null.
                myTreeControl = targetApp.FindFirst(
                    TreeScope.Children,
                    new PropertyCondition(
                        AutomationElement.ClassNameProperty,
                        "Tree"));

                myMeasurementControl = targetApp.FindFirst(
                    TreeScope.Children,
                    new PropertyCondition(
                        AutomationElement.ClassNameProperty,
                        "MeasurementControl"));

                // The tree can be chosen only when it was found.
                myRadioButtonTreeControl.Enabled = myTreeControl != null;
                myRadioButtonMeasControl.Checked = true;

                // Find the tree structure
                myAutomationElement = myMeasurementControl;

                // The measurement control is the default target, and its radio button is checked
                // again above, as after a kill the tree may still be chosen.
                if (myAutomationElement != null)
                {
                    // Enable all buttons as more functionalities are to be performed
                    EnableButtons(true);
                    // Find is disabled so the session is not set up twice, and only CloseDemoApp
                    // turns it back on.
                    myButtonFindDemoApp.Enabled = false;

                    #region ExpandCollapse pattern usage

                    // Check Header State of the tree
                    object ecObj = null;
                    // TryGetCurrentPattern reports a missing pattern by returning false instead of
                    // throwing, so unsupported elements just skip the demo.
                    if (myAutomationElement.TryGetCurrentPattern(ExpandCollapsePattern.Pattern, out ecObj))
                    {
                        ExpandCollapsePattern ecPattern = ecObj as ExpandCollapsePattern;

                        WriteInLog("Header State: " + ecPattern.Current.ExpandCollapseState.ToString());

                        WriteInLog("Changing Header State to - Expanded (thru automation)");
                        // The message box is modal, so Expand runs only after the user dismisses
                        // it, which makes the before and after states visible.
                        MessageBox.Show("Expanding the Control", "Automation Test");
                        ecPattern.Expand();

                        // Check Header State of the tree
                        WriteInLog("Header State: " + ecPattern.Current.ExpandCollapseState.ToString());

                    }

                    #endregion ExpandCollapse pattern usage

                    #region GetFirstChild, GetNextSibling, GetLastChild, GetPreviousSibling usage

                    // ControlViewWalker steps over raw-view elements that are not controls. For
                    // example, with exactly two children, the next sibling of the first is the
                    // same element as the last child.
                    AutomationElement firstChild = TreeWalker.ControlViewWalker.GetFirstChild(myAutomationElement);
                    WriteInLog("Get First Child: " + firstChild.Current.Name);

                    AutomationElement nextSibling = TreeWalker.ControlViewWalker.GetNextSibling(firstChild);
                    WriteInLog("Get Next Child: " + nextSibling.Current.Name);

                    AutomationElement lastChild = TreeWalker.ControlViewWalker.GetLastChild(myAutomationElement);
                    WriteInLog("Get Last Child: " + lastChild.Current.Name);

                    AutomationElement prevSibling = TreeWalker.ControlViewWalker.GetPreviousSibling(lastChild);
                    WriteInLog("Get Previous Child: " + prevSibling.Current.Name);

                    #endregion GetFirstChild, GetNextSibling, GetLastChild, GetPreviousSibling usage

                    #region UIAutomation Value Pattern Usage
                    object valueObj = null;
                    // The value is read from the last child, not from the selected control, and
                    // SetValue then overwrites that child's value.
                    if (lastChild.TryGetCurrentPattern(ValuePattern.Pattern, out valueObj))
                    {
                        MessageBox.Show("Get the Value of Last Child (Thru ValuePattern).", "Automation Test");

                        ValuePattern valuePtrn = valueObj as ValuePattern;
                        MessageBox.Show("Last Child Name: " + valuePtrn.Current.Value, "Automation Test");

                        MessageBox.Show("Setting its value to 'Updated Node'");
                        valuePtrn.SetValue("Updated Node");
                    }
                    #endregion UIAutomation Value Pattern Usage
                }
            }
           }

        /// <summary>
        /// Sets every control that needs a found target to the same state, while callers set the
        /// Find button themselves because it always takes the opposite state.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            myButtonGetBoundingRect.Enabled = enable;
            myButtonGetCurrentValue.Enabled = enable;
            myButtonGetExpandState.Enabled = enable;
            myGroupBoxSelectExpandState.Enabled = enable;
            myGroupBoxSelectControl.Enabled = enable;
            myButtonGetChildBoundingRect.Enabled = enable;
            myButtonKillApplication.Enabled = enable;
        }

        #endregion Event Handler(s)

        #region Event handlers for other controls

        private void myButtonKillApplication_Click(object sender, EventArgs e)
        {
            // Kill and window close share CloseDemoApp, so both leave the form in the same state.
            CloseDemoApp();
        }

        // Close the Demo Test Application
        private void CloseDemoApp()
        {
            // Close the Test Tree Application
            if ((myApplicationProcess != null))
                if (!(myApplicationProcess.HasExited))
                    myApplicationProcess.Kill();

            // Disable all buttons and enable Find Demo Application button
            EnableButtons(false);
            // With the process gone, Find becomes the only usable action, and the log is cleared
            // for the next session.
            myButtonFindDemoApp.Enabled = true;
            richTextBox1.Clear();
        }

        private void myButtonGetBoundingRect_Click(object sender, EventArgs e)
        {
            // BoundingRectangle is given in screen coordinates and is read fresh from the target
            // on each click.
            WriteInLog("Control's Bounding Rectangle: " + myAutomationElement.Current.BoundingRectangle.ToString());
        }

        private void myButtonGetCurrentValue_Click(object sender, EventArgs e)
        {
            object valueObj = null;
            // This reads the value of whichever control is currently selected, so the result
            // changes with the Select Control radio buttons.
            if (myAutomationElement.TryGetCurrentPattern(ValuePattern.Pattern, out valueObj))
            {
                ValuePattern valuePtrn = valueObj as ValuePattern;
                WriteInLog(valuePtrn.Current.Value);
            }
            else
            {
                WriteInLog("ValuePattern not supported by element");
            }
        }

        private void myButtonGetChildBoundingRect_Click(object sender, EventArgs e)
        {
            // TreeScope.Descendants searches every level below the target but not the target
            // itself, and an empty result writes nothing to the log.
            AutomationElementCollection aeColl = myAutomationElement.FindAll(
                TreeScope.Descendants,
                new PropertyCondition(
                    AutomationElement.ControlTypeProperty,
                    ControlType.Custom));

            foreach (AutomationElement ae in aeColl)
                WriteInLog("Name of Element: " + ae.Current.Name + ", Bounding Rectangle: "
                    + ae.Current.BoundingRectangle.ToString());
        }

        /// <summary>
        /// CheckedChanged fires for both the check and the uncheck, and only the Collapse button is
        /// wired. When Expand is chosen, Collapse unchecks and this handler takes the Expand
        /// branch.
        /// </summary>
        private void myRadioButtonCollapse_CheckedChanged(object sender, EventArgs e)
        {
            object eventObject = null;
            if (myAutomationElement.TryGetCurrentPattern(ExpandCollapsePattern.Pattern, out eventObject))
            {
                ExpandCollapsePattern ecPattern = eventObject as ExpandCollapsePattern;
                // The Checked state at the time of the event decides the direction, not which
                // button was clicked.
                if (myRadioButtonCollapse.Checked)
                {
                    ecPattern.Collapse();
                }
                else
                {
                    ecPattern.Expand();
                }
            }
            else
            {
                WriteInLog("ExpandCollapsePattern not supported by element");
            }
        }

        private void myButtonGetExpandState_Click(object sender, EventArgs e)
        {
            object ecObj = null;
            if (myAutomationElement.TryGetCurrentPattern(ExpandCollapsePattern.Pattern, out ecObj))
            {
                ExpandCollapsePattern ecPattern = ecObj as ExpandCollapsePattern;
                WriteInLog(ecPattern.Current.ExpandCollapseState.ToString());
            }
            else
            {
                WriteInLog("ExpandCollapsePattern not supported by element");
            }
        }

        /// <summary>
        /// Each call writes one line ending in CRLF, and AppendText leaves the caret at the end, so
        /// ScrollToCaret keeps the newest line in view.
        /// </summary>
        private void WriteInLog(string text)
        {
            richTextBox1.AppendText(text);
            richTextBox1.AppendText("\r\n");
            richTextBox1.ScrollToCaret();
        }

        #endregion Event handlers for other controls
        
        #region Control selection

        /// <summary>
        /// Only the tree radio button is wired, but selecting either option unchecks the other, so
        /// this handler runs for both choices and repoints myAutomationElement.
        /// </summary>
        private void myRadioButtonControl_CheckedChanged(object sender, EventArgs e)
        {
            if (myRadioButtonMeasControl.Checked)
            {
                myAutomationElement = myMeasurementControl;
            }
            else
            {
                myAutomationElement = myTreeControl;
            }
        }

        #endregion Control selection
    }
}
