// Stand-in for the client's pair cache: reads each pair's short name and precision
// (ShortName, DPS, BigNumber, BigNumberOffset) from a CSV file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Brivalin.RN.Common.Orders.Data
{
    public class SyvalixSymbolFileCache : ISyvalixSymbolCache
    {
        private List<SyvalixSymbol> symbols;

        /// <summary>
        /// The pair file, relative to the program's folder.
        /// </summary>
        public string SymbolFile { get; set; }

        public List<SyvalixSymbol> GetSymbolRt()
        {
            if (symbols == null)
            {
                symbols = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolFile))
                    .Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(','))
                    .Select(s => new SyvalixSymbol { ShortName = s[0].Trim(), PricePrecision = new PricePrecision { DPS = int.Parse(s[1]), BigNumber = int.Parse(s[2]), BigNumberOffset = int.Parse(s[3]) } })
                    .ToList();
            }
            return symbols.ToList();
        }

        public SyvalixSymbol GetSymbolRt(string shortName)
        {
            return GetSymbolRt().FirstOrDefault(s => s.ShortName == shortName);
        }
    }
}
