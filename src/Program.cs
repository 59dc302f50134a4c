using System;
using System.Windows.Forms;

namespace DemoTree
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
            // The registration form runs first, and the application ends when that form closes.
            Application.Run(new FormRegister());
        }
    }
}
