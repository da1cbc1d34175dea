// Stand-in for Windows UI Automation: on Windows every program answers automation clients; here
// this start serves the program's windows first, then runs the program's own entry point.
namespace UIAutomationHost
{
    using System;
    using System.Reflection;
    using System.Windows.Automation;

    static class Host
    {
        [STAThread]
        static void Main(string[] args)
        {
            AutomationHost.Serve();
            MethodInfo main = Assembly.Load("TreeControlTester").EntryPoint;
            main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { args });
        }
    }
}
