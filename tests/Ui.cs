using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brivalin.Common;
using Galvefen.DAL.Interface.RN;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brivalin.RN.Plugin.RatePanel.Tests
{
    /// <summary>
    /// Helpers that drive the Windows Forms message loop from a test.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Pumps the message loop until done holds; fails after 30 seconds.
        /// </summary>
        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Once an open form matches, runs act on it from a timer of this thread, so also inside a
        /// modal loop.
        /// </summary>
        public static void OnForm(Func<Form, bool> match, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Points the pair-list server of the object container at a new, empty file.
        /// </summary>
        public static string NewStore()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            SpringHelper.GetObject<SyvalixRatepanelCcySetFileServer>("SyvalixRatepanelCcySetDALServer").StoreFile = path;
            return path;
        }
    }
}
