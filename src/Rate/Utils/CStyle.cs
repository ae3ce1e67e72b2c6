using System.Drawing;

namespace Brivalin.RN.Plugin.RatePanel.Rate.Utils
{
    /// <summary>
    /// Colours and fonts of the price tiles; a font's number is its size.
    /// </summary>
    public static class CStyle
    {
        /// <summary>Tile background.</summary>
        public static readonly Color BgColor = Color.FromArgb(30, 30, 42);
        /// <summary>Box background.</summary>
        public static readonly Color BgColor1 = Color.FromArgb(42, 42, 58);
        /// <summary>Box under the mouse.</summary>
        public static readonly Color BgColor2 = Color.FromArgb(62, 62, 90);
        /// <summary>Step button.</summary>
        public static readonly Color BgColor3 = Color.FromArgb(52, 52, 74);
        /// <summary>Step button under the mouse.</summary>
        public static readonly Color BgColor4 = Color.FromArgb(78, 78, 112);
        /// <summary>Text.</summary>
        public static readonly Color FontColor1 = Color.FromArgb(200, 200, 210);
        /// <summary>A rising price.</summary>
        public static readonly Color FontColor2 = Color.FromArgb(229, 72, 77);
        /// <summary>A falling price.</summary>
        public static readonly Color FontColor3 = Color.FromArgb(46, 189, 133);
        /// <summary>An unchanged price.</summary>
        public static readonly Color FontColor4 = Color.White;
        /// <summary>The chosen item.</summary>
        public static readonly Color FontColor5 = Color.FromArgb(245, 166, 35);
        /// <summary>Bid trend line.</summary>
        public static readonly Color LineColor1 = Color.FromArgb(77, 163, 255);
        /// <summary>Ask trend line.</summary>
        public static readonly Color LineColor2 = Color.FromArgb(245, 166, 35);

        public static readonly Font Font8Tahoma = new Font("Tahoma", 8F);
        public static readonly Font Font9 = new Font("Arial", 9F);
        public static readonly Font Font10 = new Font("Arial", 10F);
        public static readonly Font Font11 = new Font("Arial", 11F);
        public static readonly Font Font13 = new Font("Arial", 13F);
        public static readonly Font Font40 = new Font("Arial", 40F, FontStyle.Bold);
    }
}
