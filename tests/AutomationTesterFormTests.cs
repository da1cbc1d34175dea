/*
 * Drives the tester form's buttons in-process and checks what they write to its log, each time
 * against a demo process that the tester finds through automation. xUnit makes a new instance for
 * each test. The constructor kills any leftover demo and shows the form, and Dispose closes the
 * form and kills demos again, so every test starts clean. Buttons are pressed through Click and
 * controls are looked up by name through Find. Tests run one at a time because KillDemos ends
 * every process with the demo's name, which would also end another test's demo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using AutomationFrameworkDemo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the Automation Tester Form's buttons against TreeControlTester, started as the README
    /// starts it; each test has its own demo process.
    /// </summary>
    public sealed class AutomationTesterFormTests : IDisposable
    {
        /// <summary>
        /// Created for each test instance, so no log text carries over from an earlier test.
        /// </summary>
        private readonly AutomationTesterForm myForm = new AutomationTesterForm();

        public AutomationTesterFormTests()
        {
            // Killing first means Find Demo App sees only the demo this test starts, or none at
            // all, as the no-demo test needs.
            KillDemos();
            myForm.Show();
        }

        private string Log
        {
            get { return Find<RichTextBox>("richTextBox1").Text; }
        }

        private string[] LogLines
        {
            // Splits on either line-break character and drops empty entries, so CRLF and LF give
            // the same lines and a trailing break adds none.
            get { return Log.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries); }
        }

        public void Dispose()
        {
            myForm.Close();
            KillDemos();
        }

        [Fact]
        public void FindDemoApp_ReadsAndDrivesTheMeasurementControl()
        {
            StartDemoAndFind();

            Assert.Equal(
                new[]
                {
                    "Header State: Collapsed", "Changing Header State to - Expanded (thru automation)",
                    "Header State: Expanded", "Get First Child: Measurements", "Get Next Child: Length",
                    "Get Last Child: Depth", "Get Previous Child: Height"
                },
                LogLines);
            Assert.False(Find<Button>("myButtonFindDemoApp").Enabled);
            Assert.True(Find<Button>("myButtonKillApplication").Enabled);
            // Asks the demo process itself for its last measurement's name, which is expected to
            // be "Updated Node" once the find has run.
            Assert.Equal("Updated Node", Demo.LastMeasurementName());
        }

        [Fact]
        public void FindDemoApp_WithNoDemoRunning_AsksForIt()
        {
            Click("myButtonFindDemoApp");

            // Carriage returns are removed, so the expected text holds whether the box stores line
            // ends as CRLF or LF.
            Assert.Equal("Please run the Demo Application before running the Tester.\n", Log.Replace("\r", string.Empty));
            Assert.False(Find<Button>("myButtonGetBoundingRect").Enabled);
        }

        [Fact]
        public void GetControlBoundingRectangle_GivesTheExpandedControlsScreenBounds()
        {
            StartDemoAndFind();
            // Clearing after the find leaves in the log only what the next clicks write.
            ClearLog();

            Click("myButtonGetBoundingRect");

            // Five rows of 30 pixels, now that the control is expanded.
            Assert.Matches(@"^Control's Bounding Rectangle: \d+,\d+,\d+,150\s*$", Log);
        }

        [Fact]
        public void GetCurrentText_GivesTheHeadersLabel()
        {
            StartDemoAndFind();
            ClearLog();

            Click("myButtonGetCurrentValue");

            Assert.Equal("Measurements", Log.Trim());
        }

        [Fact]
        public void GetExpandState_AndTheCollapseAndExpandChoice_FollowTheControl()
        {
            StartDemoAndFind();
            ClearLog();

            Click("myButtonGetExpandState");
            Find<RadioButton>("myRadioButtonCollapse").Checked = true;
            Click("myButtonGetExpandState");
            Find<RadioButton>("myRadioButtonExpand").Checked = true;
            Click("myButtonGetExpandState");

            // The first click reports the state that the find left; each later click follows the
            // radio button checked just before it.
            Assert.Equal("Expanded Collapsed Expanded", string.Join(" ", LogLines));
        }

        [Fact]
        public void GetChildBoundingRectangle_ListsTheItemsWithTheirRows()
        {
            StartDemoAndFind();
            ClearLog();

            Click("myButtonGetChildBoundingRect");

            string[] lines = LogLines;
            Assert.Equal(new[] { "Measurements", "Length", "Width", "Height", "Updated Node" }, ElementNames(lines));
            // The last field of each line is the row height, which is 30 pixels for every item.
            Assert.All(lines, line => Assert.EndsWith(",30", line));
        }

        [Fact]
        public void TreeControlChoice_MakesTheButtonsActOnTheTree()
        {
            Process demo = StartDemoAndFind();
            Find<RadioButton>("myRadioButtonTreeControl").Checked = true;
            ClearLog();

            Click("myButtonGetExpandState");
            Click("myButtonGetCurrentValue");
            Click("myButtonGetChildBoundingRect");

            string[] lines = LogLines;
            // The tree has no ExpandCollapse pattern, so the expand-state button logs this message
            // instead of a state.
            Assert.Equal("ExpandCollapsePattern not supported by element", lines[0]);
            Assert.Equal("Fruits", lines[1]);
            // The lines after the first two name the tree's items in walking order, with nested
            // items right after their parent.
            Assert.Equal(new[] { "Fruits", "Apple", "Pear", "Vegetables", "Carrot", "Grains" }, ElementNames(lines.Skip(2)));

            // Found again after a kill, the buttons act on the measurement control, which is chosen.
            Click("myButtonKillApplication");
            demo.WaitForExit(5000);
            StartDemoAndFind();
            ClearLog();
            Click("myButtonGetCurrentValue");

            // A new find returns the choice to the measurement control, so the tree choice does
            // not outlive its demo.
            Assert.True(Find<RadioButton>("myRadioButtonMeasControl").Checked);
            Assert.Equal("Measurements", Log.Trim());
        }

        [Fact]
        public void KillApplication_EndsTheDemo()
        {
            Process demo = StartDemoAndFind();

            Click("myButtonKillApplication");

            // WaitForExit returns false if the demo is still running after five seconds.
            Assert.True(demo.WaitForExit(5000));
            Assert.True(Find<Button>("myButtonFindDemoApp").Enabled);
            Assert.False(Find<Button>("myButtonKillApplication").Enabled);
            // No ClearLog ran, so an empty log means the kill also cleared what the find had
            // logged.
            Assert.Equal(string.Empty, Log);
        }

        private static void KillDemos()
        {
            foreach (Process demo in Process.GetProcessesByName("TreeControlTester"))
            {
                demo.Kill();
                // Waits for each kill to finish, so no earlier demo is still running when the next
                // one starts.
                demo.WaitForExit();
            }
        }

        /// <summary>Gets the names from Get Child Bounding Rectangle's lines: "Name of Element: X, ...".</summary>
        private static IEnumerable<string> ElementNames(IEnumerable<string> lines)
        {
            // Names start after the 17 characters of "Name of Element: " and end at the first
            // comma: "Name of Element: Length, ..." has its comma at 23, so the substring is 23 -
            // 17 = 6 characters, "Length". A line with no comma throws.
            return lines.Select(line => line.Substring(17, line.IndexOf(',') - 17));
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches all nested controls. Single throws unless exactly one control has the name,
            // and the cast throws if that control is of another type.
            return (T)myForm.Controls.Find(name, true).Single();
        }

        private void ClearLog()
        {
            Find<RichTextBox>("richTextBox1").Clear();
        }

        /// <summary>Clicks a button, closing each message box that its handler shows.</summary>
        private void Click(string button)
        {
            // The timer ticks on this thread, so it only fires while a handler's modal box is
            // pumping messages. It stops when it is disposed after the click returns.
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    // ToList copies the modal forms first, because closing one changes
                    // Application.OpenForms while it is being walked.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                    {
                        box.Close();
                    }
                };
                closer.Start();
                Find<Button>(button).PerformClick();
            }
        }

        /// <summary>Starts the demo with the README's command, then clicks Find Demo App.</summary>
        private Process StartDemoAndFind()
        {
            Process demo = Demo.Start();
            Click("myButtonFindDemoApp");
            return demo;
        }
    }
}
