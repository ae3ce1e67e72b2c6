namespace Brivalin.RN.Plugin.RatePanel.Rate.Model
{
    /// <summary>
    /// One row of the depth grid: the i-th bid and the i-th ask, either of them null when that side
    /// has fewer quotes.
    /// </summary>
    public class DepthRow
    {
        public DepthLevel Bid { get; set; }
        public DepthLevel Ask { get; set; }
    }

    /// <summary>
    /// One side of a depth row: volume, orders, venue and price.
    /// </summary>
    public class DepthLevel
    {
        public decimal Volume { get; set; }
        public int Orders { get; set; }
        public string Venue { get; set; }
        public decimal Price { get; set; }
    }
}
