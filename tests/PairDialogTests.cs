/*
 * Drives the pair dialog and the Add dialog through their real controls, found by name, on the
 * test's own thread. Each pair-dialog test first points the pair store at a new, empty file with
 * Ui.NewStore, seeds the current user's saved pairs with Save, then opens the dialog and pumps
 * messages until it has loaded. Save, Items and Click are internal so that PanelViewTests can seed
 * pairs and work the dialog the same way.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivalin.Common;
using Brivalin.Pingo.Utils.UI.Inputbox;
using Brivalin.RN.Plugin.RatePanel.Rate;
using Brivalin.RN.Plugin.RatePanel.Rate.Model;
using DevExpress.XtraEditors;
using Galvefen.Model.RN;
using Xunit;

namespace Brivalin.RN.Plugin.RatePanel.Tests
{
    public class PairDialogTests
    {
        private readonly ISyvalixRatepanelCcySetBLLService service = SpringHelper.GetObject<ISyvalixRatepanelCcySetBLLService>("SyvalixRatepanelCcySetBLLService");
        private readonly string user = LocalEnv.UserInfo.UserName;
        /// <summary>
        /// Every list the dialog raises through SendData, one entry per raise, so a test can check
        /// both the order sent and whether it was sent once or not at all.
        /// </summary>
        private readonly List<List<Symbol>> sent = new List<List<Symbol>>();

        internal static void Save(ISyvalixRatepanelCcySetBLLService service, params string[] pairs)
        {
            string user = LocalEnv.UserInfo.UserName;
            // Theorder is each pair's position as a string, and TradingStyle is fixed at F. For
            // example, Save(service, "EUR/GBP", "USD/JPY") stores EUR/GBP with 0 and USD/JPY with
            // 1, replacing the user's earlier rows, as PairListTests shows update doing.
            service.update(user, pairs.Select((p, i) => new SyvalixRatepanelCcySet { Account = user, Symbol = p, Theorder = i.ToString(), TradingStyle = "F" }).ToList());
        }

        internal static string[] Items(Control dialog, string name)
        {
            // Find needs exactly one control of that name under the dialog, and the cast needs
            // every item to be a string; if either fails, it throws and fails the test.
            return Ui.Find<ListBoxControl>(dialog, name).Items.Cast<string>().ToArray();
        }

        internal static void Click(Control dialog, string name)
        {
            Ui.Find<SimpleButton>(dialog, name).PerformClick();
        }

        /// <summary>
        /// Opens the dialog as the panel does and waits until its saved list has loaded.
        /// </summary>
        private AddSymbol open()
        {
            AddSymbol dialog = SpringHelper.GetObject<AddSymbol>("SYVALIXAddSymbol");
            // Subscribed before Show, so a SendData raised at any point after opening is recorded.
            dialog.SendData += s => sent.Add(s);
            dialog.Show();
            // The tests take btnSave turning enabled as the sign that the saved pairs are in the
            // lists; if it never enables, PumpUntil fails after 30 seconds.
            Ui.PumpUntil(() => Ui.Find<SimpleButton>(dialog, "btnSave").Enabled);
            return dialog;
        }

        [Fact]
        public void TheDialogLoadsMovesReordersAndSavesInShownOrder()
        {
            Ui.NewStore();
            Save(service, "EUR/GBP", "USD/JPY");
            AddSymbol dialog = open();
            // Neither saved pair is among the eight available pairs, and the chosen list keeps
            // their saved order.
            Assert.Equal(new[] { "EUR/USD", "GBP/USD", "AUD/USD", "USD/CHF", "USD/CAD", "NZD/USD", "EUR/JPY", "GBP/JPY" }, Items(dialog, "lbSymbol"));
            Assert.Equal(new[] { "EUR/GBP", "USD/JPY" }, Items(dialog, "lbSelect"));
            Assert.Equal(ColorTranslator.FromHtml("#333333"), Ui.Find<LabelControl>(dialog, "labelControl1").ForeColor);
            // Switching the dialog's skin to Office Dark must recolour the labels, from #333333
            // under the starting skin to white.
            dialog.LookAndFeel.ActiveSkinName = "Office Dark";
            Assert.Equal(Color.White, Ui.Find<LabelControl>(dialog, "labelControl2").ForeColor);

            // With no row chosen, btnDown must leave the order as it was.
            Ui.Find<ListBoxControl>(dialog, "lbSelect").SelectedIndex = -1;
            Click(dialog, "btnDown");
            Assert.Equal(new[] { "EUR/GBP", "USD/JPY" }, Items(dialog, "lbSelect"));

            // btnRight appends AUD/USD after the two saved pairs, and btnTop then moves it to the
            // front before saving.
            Ui.Find<ListBoxControl>(dialog, "lbSymbol").SelectedItem = "AUD/USD";
            Click(dialog, "btnRight");
            Ui.Find<ListBoxControl>(dialog, "lbSelect").SelectedItem = "AUD/USD";
            Click(dialog, "btnTop");
            Click(dialog, "btnSave");

            List<SyvalixRatepanelCcySet> stored = service.SelectSyvalixRatepanelCcySet(user);
            // Saving renumbers Theorder from the shown positions (AUD/USD 0, EUR/GBP 1, USD/JPY 2)
            // and keeps TradingStyle F.
            Assert.Equal(new[] { "AUD/USD 0 F", "EUR/GBP 1 F", "USD/JPY 2 F" }, stored.Select(r => r.Symbol + " " + r.Theorder + " " + r.TradingStyle));
            // Save raises SendData once, in the same order, and then disposes the dialog.
            Assert.Equal(new[] { "AUD/USD", "EUR/GBP", "USD/JPY" }, sent.Single().Select(s => s.SymbolCode));
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void NinePairsAreRefusedWithAWarning()
        {
            string store = Ui.NewStore();
            // Nine saved pairs: all eight listed in the first test plus EUR/GBP. The dialog must
            // refuse to save them.
            Save(service, "EUR/USD", "GBP/USD", "AUD/USD", "USD/CHF", "USD/CAD", "NZD/USD", "EUR/JPY", "GBP/JPY", "EUR/GBP");
            // The file's text before the click, so the store can be shown to be untouched byte for
            // byte.
            string before = File.ReadAllText(store);
            AddSymbol dialog = open();
            bool warned = false;
            // Set up before the click because the assertion right after it holds only if the
            // warning is shown and closed inside the click; OnForm's timer can close it from
            // within a modal loop.
            Ui.OnForm(f => f.Text == "Waning", f => { warned = true; f.Close(); });

            Click(dialog, "btnSave");

            Assert.True(warned);
            Assert.Equal(before, File.ReadAllText(store));
            // A refusal means no SendData, no write and a dialog that stays open, so the test
            // closes it itself.
            Assert.Empty(sent);
            Assert.False(dialog.IsDisposed);
            dialog.Close();
        }

        [Fact]
        public void TheAddDialogsBoxTakesDigitsOnly()
        {
            using (Add add = new Add())
            {
                add.Show();
                InputBox box = Ui.Find<InputBox>(add, "inputBox1");
                foreach (char c in "12a.3")
                {
                    // The key's character message, as the system hands it to the box.
                    Message m = Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero);
                    // 0x0102 is the Windows WM_CHAR message. Invoking TextBox's WndProc through
                    // reflection dispatches virtually, so the message reaches the box's own
                    // override and the KeyPress handling behind it, just as a typed key would.
                    typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { m });
                }
                // Of "12a.3", the letter and the dot are dropped, leaving 123.
                Assert.Equal("123", box.Text);
            }
        }
    }
}
