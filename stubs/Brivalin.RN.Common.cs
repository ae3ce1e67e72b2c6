// Stand-in for the client's trading library: the pair cache, the price feed's interfaces and
// prices, topics, and the order ticket.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivalin.RN.Common.MrtData;
using Galvefen.Model.RN.MO.Message;

namespace Brivalin.RN.Common.Orders.Data
{
    /// <summary>
    /// How a pair's price is shown: DPS decimal places, BigNumber enlarged digits, and the
    /// BigNumberOffset digits after them.
    /// </summary>
    public class PricePrecision
    {
        public int DPS { get; set; }
        public int BigNumber { get; set; }
        public int BigNumberOffset { get; set; }
    }

    public class SyvalixSymbol
    {
        public string ShortName { get; set; }
        public PricePrecision PricePrecision { get; set; }
    }

    /// <summary>
    /// The client's cache of tradable pairs.
    /// </summary>
    public interface ISyvalixSymbolCache
    {
        List<SyvalixSymbol> GetSymbolRt();
        SyvalixSymbol GetSymbolRt(string shortName);
    }
}

namespace Brivalin.RN.Common.MrtData
{
    /// <summary>
    /// One venue's latest quote of a pair.
    /// </summary>
    public class VenueQuote
    {
        public string Venue { get; set; }
        public decimal Bid { get; set; }
        public decimal BidVolume { get; set; }
        public decimal Ask { get; set; }
        public decimal AskVolume { get; set; }
    }

    /// <summary>
    /// A pair's price: the best bid and ask with their venues, and every venue's latest quote.
    /// </summary>
    public class NewPrice
    {
        public NewPrice()
        {
            Quotes = new List<VenueQuote>();
        }

        public decimal Bid { get; set; }
        public decimal Ask { get; set; }
        public string BidVenue { get; set; }
        public string AskVenue { get; set; }
        public List<VenueQuote> Quotes { get; set; }
    }

    public interface ISubScribeMrtData
    {
        void OnMrtData(MarketDataSnapshotFullRefresh marketData);
        void OnNewPrice(NewPrice newPrice);
    }

    /// <summary>
    /// The client's price feed.
    /// </summary>
    public interface IMrtDataHandler
    {
        void Start();
        void SubScribeMarDatas(List<string> topics, ISubScribeMrtData subscriber);
        void UnSubScribeMarDatas(List<string> topics, ISubScribeMrtData subscriber);
    }
}

namespace Brivalin.RN.Common.Handler
{
    public interface IRNHandler
    {
        IMrtDataHandler IMrtDataHandler { get; }
    }
}

namespace Brivalin.RN.Common.Utils
{
    public static class TopicUtils
    {
        /// <summary>
        /// One string of the non-empty parts, joined by dots.
        /// </summary>
        public static string getTopic(params string[] parts)
        {
            return string.Join(".", parts.Where(p => !string.IsNullOrEmpty(p)));
        }
    }

    public static class OrderUtil
    {
        /// <summary>
        /// The host's order ticket: a plain window for the order, owned by the owner's form.
        /// </summary>
        public static void Open(Control owner, NewOrderSingle order)
        {
            Form ticket = new Form { Text = "Order ticket", Width = 300, Height = 200, StartPosition = FormStartPosition.CenterParent };
            ticket.Controls.Add(new Label { Text = order.GetType().Name, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            ticket.Show(owner.FindForm());
        }
    }
}
