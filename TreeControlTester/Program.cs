using System;
using System.Windows.Forms;

namespace TreeControlTester
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the form closes.
            Application.Run(new TreeControlTesterForm());
        }
    }
}
