using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brivalin.RN.Plugin.RatePanel.Rate.Model;
using Brivalin.RN.Plugin.RatePanel.Rate.Utils;

namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    /// <summary>
    /// The depth grid under CRate's column headers: volume, orders, venue and price of the bid,
    /// then price, venue, orders and volume of the ask.
    /// </summary>
    public class ShowGrid : Control
    {
        private const int RowHeight = 18;
        private List<DepthRow> rows = new List<DepthRow>();

        public ShowGrid()
        {
            DoubleBuffered = true;
            BackColor = CStyle.BgColor;
        }

        /// <summary>
        /// Shows these rows from the next paint on.
        /// </summary>
        public void refresh(List<DepthRow> list)
        {
            rows = list;
            Invalidate();
        }

        /// <summary>
        /// Draws the rows at the x positions of CRate's headers (the grid stands at x 2): the left
        /// columns start there, the right ones end where their headers end.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Brush text = new SolidBrush(CStyle.FontColor1))
            using (Brush price = new SolidBrush(CStyle.FontColor4))
            using (Brush stripe = new SolidBrush(CStyle.BgColor1))
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    float y = i * RowHeight;
                    if (i % 2 == 1) g.FillRectangle(stripe, 0, y, Width, RowHeight);
                    DepthLevel bid = rows[i].Bid;
                    if (bid != null)
                    {
                        g.DrawString(CRateEntity.Millions(bid.Volume), CStyle.Font8Tahoma, text, 5, y + 2);
                        g.DrawString(bid.Orders.ToString(), CStyle.Font8Tahoma, text, 73, y + 2);
                        g.DrawString(bid.Venue, CStyle.Font8Tahoma, text, 122, y + 2);
                        g.DrawString(bid.Price.ToString(), CStyle.Font8Tahoma, price, 178, y + 2);
                    }
                    DepthLevel ask = rows[i].Ask;
                    if (ask != null)
                    {
                        g.DrawString(ask.Price.ToString(), CStyle.Font8Tahoma, price, 237, y + 2);
                        drawRight(g, ask.Venue, text, 333, y);
                        drawRight(g, ask.Orders.ToString(), text, 387, y);
                        drawRight(g, CRateEntity.Millions(ask.Volume), text, 455, y);
                    }
                }
            }
        }

        private static void drawRight(Graphics g, string s, Brush brush, float right, float y)
        {
            g.DrawString(s, CStyle.Font8Tahoma, brush, right - g.MeasureString(s, CStyle.Font8Tahoma).Width, y + 2);
        }
    }
}
