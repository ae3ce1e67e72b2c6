namespace Brivalin.RN.Plugin.RatePanel.Rate.Model
{
    /// <summary>
    /// A pair chosen for the rate panel.
    /// </summary>
    public class Symbol
    {
        public string SymbolCode { get; set; }
        public bool IsBrwaConfig { get; set; }
    }
}
