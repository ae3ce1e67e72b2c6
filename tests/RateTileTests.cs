/*
 * Checks one USD/JPY rate tile against ticks written to a temporary CSV file and replayed every
 * millisecond by the file feed. The test class is itself a feed subscriber. Because the feed walks
 * a topic's subscribers in the order they subscribed, the test, subscribed after the tile, is
 * called after it for each tick. So each OnNewPrice reads what the tile shows for that tick. The
 * feed replays its lines in a loop, so the counts keep growing while messages are pumped.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brivalin.Common;
using Brivalin.RN.Common.Handler;
using Brivalin.RN.Common.MrtData;
using Brivalin.RN.Common.Orders.Data;
using Brivalin.RN.Plugin.RatePanel.Rate;
using Brivalin.RN.Plugin.RatePanel.Rate.Model;
using Galvefen.Model.RN.MO.Message;
using Xunit;

namespace Brivalin.RN.Plugin.RatePanel.Tests
{
    public class RateTileTests : ISubScribeMrtData
    {
        /// <summary>
        /// Ticks delivered to this subscriber so far.
        /// </summary>
        private int delivered;
        private readonly List<string> seen = new List<string>();
        private CsvMrtDataHandler feed;
        private CRateEntity entity;

        void ISubScribeMrtData.OnMrtData(MarketDataSnapshotFullRefresh marketData)
        {
        }

        void ISubScribeMrtData.OnNewPrice(NewPrice newPrice)
        {
            delivered++;
            // The bid indicator, ask indicator, shown bid volume and shown ask volume, read from
            // the entity after the tile has handled the tick.
            seen.Add(entity.BIndicator + " " + entity.AIndicator + " " + entity.ShowBidVolume + " " + entity.ShowAskVolume);
        }

        /// <summary>
        /// A USD/JPY tile as the panel builds it, shown in a window and fed from these tick lines;
        /// the test, subscribed after the tile, notes what the tile shows after each tick.
        /// </summary>
        private CRate showTile(Form window, params string[] ticks)
        {
            string file = Path.GetTempFileName();
            // The header line is needed because the feed skips the first line of the file.
            File.WriteAllLines(file, new[] { "pair,venue,bid,bidVolume,ask,askVolume" }.Concat(ticks));
            feed = new CsvMrtDataHandler { TickFile = file, Interval = 1 };
            CRatePanel panel = SpringHelper.GetObject<CRatePanel>("RONACRatePanel");
            panel.IRNHandler = new RNHandler { IMrtDataHandler = feed };
            entity = new CRateEntity { SymbolCode = "USD/JPY", NewPrice = new NewPrice() };
            entity.SyvalixSymbol = SpringHelper.GetObject<ISyvalixSymbolCache>("SyvalixSymbolCache").GetSymbolRt(entity.SymbolCode);
            panel.init(entity);
            window.Controls.Add(panel);
            window.Show();
            // The feed delivers only to subscribers of the exact topic string it builds for the
            // pair, so this string must match it.
            feed.SubScribeMarDatas(new List<string> { "BRIVALIN.USD/JPY.SPOT" }, this);
            return (CRate)panel.Controls[0];
        }

        private static string[] row(DepthRow r)
        {
            return new[] { r.Bid.Volume + " " + r.Bid.Orders + " " + r.Bid.Venue + " " + r.Bid.Price, r.Ask.Price + " " + r.Ask.Venue + " " + r.Ask.Orders + " " + r.Ask.Volume };
        }

        [Fact]
        public void TicksSetIndicatorsVolumesAndDepthRows()
        {
            using (Form window = new Form())
            {
                CRate tile = showTile(window,
                    "USD/JPY,LP1,147.500,1000000,147.510,2000000",
                    "USD/JPY,LP2,147.505,3000000,147.508,4000000",
                    "USD/JPY,LP3,147.505,5000000,147.508,6000000");
                Ui.PumpUntil(() => delivered >= 3);
                // The first tick gives -1 -1 with LP1's 1M and 2M. LP2 then raises the best bid to
                // 147.505 and lowers the best ask to 147.508, giving -1 1 and LP2's volumes. LP3
                // ties both prices, giving 0 0 while the shown volumes stay LP2's.
                Assert.Equal(new[] { "-1 -1 1M 2M", "-1 1 3M 4M", "0 0 3M 4M" }, seen.Take(3));
                Assert.Equal(new[] { "USD", "JPY" }, new[] { entity.Ccy1, entity.Ccy2 });
                // One best bid per tick: 147.500, then 147.505 twice.
                Assert.Equal(new[] { 147.500m, 147.505m, 147.505m }, tile.priceBidList.Take(3));
                // Unaggregated, each venue is its own row with 1 order, and the two venues at
                // 147.505 come ahead of LP1 at 147.500.
                Assert.Equal(new[]
                {
                    new[] { "3000000 1 LP2 147.505", "147.508 LP2 1 4000000" },
                    new[] { "5000000 1 LP3 147.505", "147.508 LP3 1 6000000" },
                    new[] { "1000000 1 LP1 147.500", "147.510 LP1 1 2000000" }
                }, entity.list.Select(row));

                // Setting Aggregated rebuilds the rows at once, merging equal prices. The bid
                // volumes give 3000000 + 5000000 = 8000000 and the ask volumes 4000000 + 6000000 =
                // 10000000, with 2 orders and the venues joined by a comma.
                entity.Aggregated = true;
                Assert.Equal(new[]
                {
                    new[] { "8000000 2 LP2,LP3 147.505", "147.508 LP2,LP3 2 10000000" },
                    new[] { "1000000 1 LP1 147.500", "147.510 LP1 1 2000000" }
                }, entity.list.Select(row));
            }
        }

        [Fact]
        public void TheTileKeeps99PricesAndAReleasedTileGetsNoMore()
        {
            using (Form window = new Form())
            {
                CRate tile = showTile(window,
                    "USD/JPY,LP1,147.500,1000000,147.510,2000000",
                    "USD/JPY,LP1,147.400,1000000,147.420,2000000");
                // Two alternating lines are replayed until 120 deliveries, and both price lists
                // stop at 99 entries.
                Ui.PumpUntil(() => delivered >= 120);
                Assert.Equal(99, tile.priceBidList.Count);
                Assert.Equal(99, tile.priceAskList.Count);

                // Disposing the panel releases the tile, so ten more ticks must leave its NewPrice
                // the same object.
                window.Controls[0].Dispose();
                NewPrice last = entity.NewPrice;
                Ui.PumpUntil(() => delivered >= 130);
                Assert.Same(last, entity.NewPrice);
            }
        }
    }
}
