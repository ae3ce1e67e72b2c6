using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brivalin.RN.Common.MrtData;
using Brivalin.RN.Common.Orders.Data;

namespace Brivalin.RN.Plugin.RatePanel.Rate.Model
{
    /// <summary>
    /// The state of one price tile: its pair, the latest price and what the tile shows of it.
    /// </summary>
    public class CRateEntity
    {
        public string SymbolCode { get; set; }
        public SyvalixSymbol SyvalixSymbol { get; set; }
        public NewPrice NewPrice { get; set; }

        /// <summary>
        /// With true, the depth rows merge the quotes of one side at one price.
        /// </summary>
        public bool Aggregated { get; set; }

        public string AIndicator { get; set; }
        public string BIndicator { get; set; }

        /// <summary>
        /// The first currency of the pair, "USD" of "USD/JPY".
        /// </summary>
        public string Ccy1
        {
            get { return SymbolCode.Split('/')[0]; }
        }

        /// <summary>
        /// The second currency of the pair, "JPY" of "USD/JPY".
        /// </summary>
        public string Ccy2
        {
            get { return SymbolCode.Split('/').Skip(1).FirstOrDefault() ?? ""; }
        }

        public PricePrecision PricePrecision
        {
            get { return SyvalixSymbol == null ? null : SyvalixSymbol.PricePrecision; }
        }

        /// <summary>
        /// The best bid's volume in millions, as "5M"; empty before the first price.
        /// </summary>
        public string ShowBidVolume
        {
            get { return volume(NewPrice.BidVenue, q => q.BidVolume); }
        }

        /// <summary>
        /// The best ask's volume in millions, as "5M"; empty before the first price.
        /// </summary>
        public string ShowAskVolume
        {
            get { return volume(NewPrice.AskVenue, q => q.AskVolume); }
        }

        /// <summary>
        /// The depth rows: bids best (highest) first, asks best (lowest) first, row i holding the
        /// i-th of each side.
        /// </summary>
        public List<DepthRow> list
        {
            get
            {
                List<DepthLevel> bids = levels(NewPrice.Quotes.OrderByDescending(q => q.Bid)
                    .Select(q => new DepthLevel { Volume = q.BidVolume, Orders = 1, Venue = q.Venue, Price = q.Bid }));
                List<DepthLevel> asks = levels(NewPrice.Quotes.OrderBy(q => q.Ask)
                    .Select(q => new DepthLevel { Volume = q.AskVolume, Orders = 1, Venue = q.Venue, Price = q.Ask }));
                List<DepthRow> rows = new List<DepthRow>();
                for (int i = 0; i < Math.Max(bids.Count, asks.Count); i++)
                {
                    rows.Add(new DepthRow { Bid = i < bids.Count ? bids[i] : null, Ask = i < asks.Count ? asks[i] : null });
                }
                return rows;
            }
        }

        /// <summary>
        /// Each quote is its own level, or with Aggregated the quotes at one price are one level.
        /// </summary>
        private List<DepthLevel> levels(IEnumerable<DepthLevel> side)
        {
            if (!Aggregated) return side.ToList();
            return side.GroupBy(l => l.Price).Select(g => new DepthLevel
            {
                Volume = g.Sum(l => l.Volume),
                Orders = g.Count(),
                Venue = string.Join(",", g.Select(l => l.Venue)),
                Price = g.Key
            }).ToList();
        }

        private string volume(string venue, Func<VenueQuote, decimal> side)
        {
            VenueQuote quote = NewPrice.Quotes.FirstOrDefault(q => q.Venue == venue);
            return quote == null ? "" : Millions(side(quote));
        }

        /// <summary>
        /// A volume in millions with "M": 5000000 gives "5M".
        /// </summary>
        internal static string Millions(decimal volume)
        {
            return (volume / 1000000m).ToString("0.##", CultureInfo.InvariantCulture) + "M";
        }
    }
}
