using Galvefen.Model.RN;
using System.Collections.Generic;

namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    /// <summary>
    /// Reads and writes the per-account pair list used by the rate panel.
    /// </summary>
    public interface ISyvalixRatepanelCcySetBLLService
    {
        List<SyvalixRatepanelCcySet> SelectSyvalixRatepanelCcySet(string account);

        void update(string account, List<SyvalixRatepanelCcySet> rateTale);
    }
}
