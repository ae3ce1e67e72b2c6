/*
 * Checks the business service's per-account pair list against a fresh file store. Rows come back
 * sorted by Theorder, each account sees only its own rows, and an update replaces that account's
 * rows. An unreadable store gives an empty list after an Error window.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivalin.Common;
using Brivalin.RN.Plugin.RatePanel.Rate;
using Galvefen.Model.RN;
using Xunit;

namespace Brivalin.RN.Plugin.RatePanel.Tests
{
    public class PairListTests
    {
        private readonly ISyvalixRatepanelCcySetBLLService service = SpringHelper.GetObject<ISyvalixRatepanelCcySetBLLService>("SyvalixRatepanelCcySetBLLService");

        private static SyvalixRatepanelCcySet row(string account, string symbol, string order)
        {
            return new SyvalixRatepanelCcySet { Account = account, Symbol = symbol, Theorder = order, TradingStyle = "F" };
        }

        private List<string> symbols(string account)
        {
            return service.SelectSyvalixRatepanelCcySet(account).Select(r => r.Symbol).ToList();
        }

        [Fact]
        public void EachAccountGetsItsOwnRowsInTheorderAndAnUpdateReplacesThem()
        {
            Ui.NewStore();
            // The Theorder values are out of list order, so the expected result shows the sorting:
            // USD/JPY 0, EUR/USD 1, GBP/USD 2.
            service.update("alice", new List<SyvalixRatepanelCcySet> { row("alice", "EUR/USD", "1"), row("alice", "USD/JPY", "0"), row("alice", "GBP/USD", "2") });
            service.update("bob", new List<SyvalixRatepanelCcySet> { row("bob", "AUD/USD", "0") });

            Assert.Equal(new[] { "USD/JPY", "EUR/USD", "GBP/USD" }, symbols("alice"));

            // Two rows replace all three of the first account's rows, and the second account's row
            // must survive.
            service.update("alice", new List<SyvalixRatepanelCcySet> { row("alice", "GBP/USD", "0"), row("alice", "USD/JPY", "1") });

            Assert.Equal(new[] { "GBP/USD", "USD/JPY" }, symbols("alice"));
            Assert.Equal(new[] { "AUD/USD" }, symbols("bob"));
        }

        [Fact]
        public void AnUnreadableStoreGivesAnEmptyListAfterShowingTheError()
        {
            File.WriteAllText(Ui.NewStore(), "not xml");
            string shown = null;
            // Set up before the call because the assertions run as soon as it returns, so the
            // Error window has to be shown and closed inside the call.
            Ui.OnForm(f => f.Text == "Error", f => { shown = f.Text; f.Close(); });

            List<SyvalixRatepanelCcySet> rows = service.SelectSyvalixRatepanelCcySet("alice");

            // A failed read gives an empty list, not null.
            Assert.NotNull(rows);
            Assert.Empty(rows);
            Assert.Equal("Error", shown);
        }
    }
}
