using System;
using System.Windows.Forms;

namespace AutomationFrameworkDemo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering must be configured before the first form is
            // created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the tester form closes.
            Application.Run(new AutomationTesterForm());
        }
    }
}
