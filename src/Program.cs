using System;
using System.Windows.Forms;

namespace HammerMotionCalculator
{
    /// <summary>
    /// Entry point; the form it runs reads inputs into MotionCalc and shows the results.
    /// </summary>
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
            Application.Run(new HammerMotionCalculator());
        }
    }
}
