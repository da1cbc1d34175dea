using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Automation;

namespace Tests
{
    /// <summary>The TreeControlTester program, as the tests start and read it.</summary>
    internal static class Demo
    {
        /// <summary>Starts it with the README's command and waits until its window is served.</summary>
        internal static Process Start()
        {
            Process demo = Process.Start(Path.Combine(Path.GetDirectoryName(typeof(Demo).Assembly.Location), "TreeControlTester"));
            for (int tries = 0; Window() == null && tries < 200; tries++)
            {
                Thread.Sleep(100);
            }

            return demo;
        }

        /// <summary>Gets the name of the MeasurementControl's last item, as the demo holds it.</summary>
        internal static string LastMeasurementName()
        {
            AutomationElement control = Window().FindFirst(
                TreeScope.Children, new PropertyCondition(AutomationElement.ClassNameProperty, "MeasurementControl"));
            return TreeWalker.ControlViewWalker.GetLastChild(control).Current.Name;
        }

        private static AutomationElement Window()
        {
            return AutomationElement.RootElement.FindFirst(
                TreeScope.Children, new PropertyCondition(AutomationElement.NameProperty, "TreeControl Tester Form"));
        }
    }
}
