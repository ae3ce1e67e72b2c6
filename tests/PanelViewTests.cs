/*
 * Runs the whole rate-panel view in a window with two saved pairs and checks its tiles against the
 * file store and the replayed price feed. The test waits for tiles and prices by pumping messages.
 * It rebuilds the tiles by working the pair dialog from a timer while the view's simpleButton9 has
 * it open. It then checks that the dropped tile stops getting prices, that the view keeps only the
 * shown tiles, and that simpleButton1 toggles aggregation on every tile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivalin.Common;
using Brivalin.RN.Plugin.RatePanel.Rate;
using Brivalin.RN.Plugin.RatePanel.Rate.Model;
using Brivalin.UI.ExControl;
using DevExpress.XtraEditors;
using Xunit;

namespace Brivalin.RN.Plugin.RatePanel.Tests
{
    public class PanelViewTests
    {
        private static CRateEntity[] tiles(FlyUserControl area)
        {
            // Each CRatePanel is taken to hold its CRate as its first child; any other control
            // type in Controls2 makes the cast throw.
            return area.Controls2.Cast<CRatePanel>().Select(p => ((CRate)p.Controls[0]).CRateEntity).ToArray();
        }

        [Fact]
        public void TheViewShowsSavedPairsRebuildsFromThePairDialogAndTogglesAggregation()
        {
            Ui.NewStore();
            PairDialogTests.Save(SpringHelper.GetObject<ISyvalixRatepanelCcySetBLLService>("SyvalixRatepanelCcySetBLLService"), "EUR/USD", "USD/JPY");
            SyvalixCRatePanelGUI view = SpringHelper.GetObject<SyvalixCRatePanelGUI>("SyvalixCRatePanelGUI");
            using (Form window = new Form { Width = 1000, Height = 760 })
            {
                view.Dock = DockStyle.Fill;
                window.Controls.Add(view);
                window.Show();
                // Aggregation before the first rebuild has built any entity.
                Ui.Find<SimpleButton>(view, "simpleButton1").PerformClick();
                // The second click turns aggregation back off, so the single click further down
                // turns it on.
                Ui.Find<SimpleButton>(view, "simpleButton1").PerformClick();
                FlyUserControl area = Ui.Find<FlyUserControl>(view, "flowLayoutPanel1");
                // The tiles appear only while messages are pumped, in the saved order.
                Ui.PumpUntil(() => tiles(area).Length == 2);
                Assert.Equal(new[] { "EUR/USD", "USD/JPY" }, tiles(area).Select(t => t.SymbolCode));
                CRateEntity old = tiles(area)[0];
                // Waits for a real price on the EUR/USD tile, which is dropped later, so
                // NewPriceKept compares against a price the feed set.
                Ui.PumpUntil(() => old.NewPrice.Bid > 0);

                // Once the dialog opened by simpleButton9 has loaded, GBP/USD is added at the end
                // and EUR/USD removed, leaving USD/JPY then GBP/USD.
                Ui.OnForm(f => f is AddSymbol && Ui.Find<SimpleButton>(f, "btnSave").Enabled, f =>
                {
                    Ui.Find<ListBoxControl>(f, "lbSymbol").SelectedItem = "GBP/USD";
                    PairDialogTests.Click(f, "btnRight");
                    Ui.Find<ListBoxControl>(f, "lbSelect").SelectedItem = "EUR/USD";
                    PairDialogTests.Click(f, "btnLeft");
                    PairDialogTests.Click(f, "btnSave");
                });
                Ui.Find<SimpleButton>(view, "simpleButton9").PerformClick();
                Ui.PumpUntil(() => tiles(area).Select(t => t.SymbolCode).SequenceEqual(new[] { "USD/JPY", "GBP/USD" }));

                NewPriceKept(old);
                // The view holds on to the shown tiles alone.
                object held = typeof(SyvalixCRatePanelGUI).GetField("CRatePanels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                // Compared element by element, so the private list must hold the same panels, in
                // the same order, as the area, with the released EUR/USD panel gone.
                Assert.Equal(area.Controls2.Cast<CRatePanel>(), (IEnumerable<CRatePanel>)held);

                // One click sets Aggregated on every tile, and the next clears it on every tile.
                Ui.Find<SimpleButton>(view, "simpleButton1").PerformClick();
                Assert.All(tiles(area), t => Assert.True(t.Aggregated));
                Ui.Find<SimpleButton>(view, "simpleButton1").PerformClick();
                Assert.All(tiles(area), t => Assert.False(t.Aggregated));
            }
        }

        /// <summary>
        /// A released tile's price stays as it was while the feed goes on (one round of the sample
        /// ticks takes several seconds).
        /// </summary>
        private static void NewPriceKept(CRateEntity old)
        {
            // Assert.Same compares references, so any new price object given to the old tile fails
            // the test, even one with equal values.
            object last = old.NewPrice;
            DateTime until = DateTime.Now.AddSeconds(2);
            Ui.PumpUntil(() => DateTime.Now > until);
            Assert.Same(last, old.NewPrice);
        }
    }
}
