/*
 * Entry point: on an STA thread it enables visual styles, turns off compatible text rendering,
 * then runs Form1 until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Brivalin.RN.Plugin.RatePanel
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
