/*
 * Draws a fixed-layout bid/ask quote panel entirely by custom painting. It has volume labels, a
 * currency-pair toggle, big-figure bid and ask price tiles, two small price-history line charts, a
 * row of step buttons and column headers, and it hosts a ShowGrid child underneath. The paint
 * routine reads CRateEntity and the two price lists, and each time it runs it also sets the
 * position and size of every hit rectangle. The mouse handlers then use those rectangles for hover
 * highlighting and for clicks, so hit testing only works after a paint has completed. onNewPrice
 * rebuilds the chart points and refreshes the grid, and the next paint shows the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Brivalin.RN.Plugin.RatePanel.Rate.Utils;
using DevExpress.XtraEditors;
using Brivalin.RN.Plugin.RatePanel.Rate.Model;


namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    /// <summary>
    /// All positions are absolute pixel coordinates laid out around the 464 by 324 designer size.
    /// ResizeRedraw only triggers a repaint; nothing moves or scales when the control is resized.
    /// </summary>
    public class CRate : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Backing field; it stays null until the CRateEntity setter receives a non-null value.
        /// </summary>
        private CRateEntity cRateEntity;

        /// <summary>
        /// The setter ignores null, so once an entity is assigned it can be replaced but never
        /// cleared. paint, setSize and onNewPrice dereference it without checking.
        /// </summary>
        public CRateEntity CRateEntity
        {
            get { return cRateEntity; }
            set { if (value != null) { cRateEntity = value; } }
        }
        /// <summary>
        /// Grid child created once in initControl; the end of each completed paint sets its size
        /// and location.
        /// </summary>
        private ShowGrid sg;

        private string str1 = "98.";
        private string str2 = "50";
        private string str3 ="0";
        private string str6 = "98.";
        private string str7 = "53";
        private string str8 = "3";

        /// <summary>
        /// Copy of the hit rectangle the mouse is over, or an empty RectangleF when it is over
        /// none. paint highlights a region when its rectangle equals this value exactly, which
        /// works because paint rebuilds each rectangle with the same size and location every time.
        /// </summary>
        private System.Drawing.RectangleF mouseLoalPos;

        /// <summary>
        /// The UserPaint, AllPaintingInWmPaint and DoubleBuffer styles skip the separate background
        /// erase and draw into an off-screen buffer. paint therefore has to fill the whole
        /// background itself.
        /// </summary>
        public CRate()
        {
            // 
            // Required for Windows Form Designer support
            // 
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Must run first: it creates the components container and context menu, sets the 464
            // by 324 size, and subscribes CRate_MouseClick and CRate_MouseDown.
            InitializeComponent();
            // Adds the grid only after InitializeComponent has finished setting up the control.
            initControl();
            // This handler is subscribed after the designer's CRate_MouseClick, so a click raises
            // both, the designer one first.
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            this.MouseLeave += new EventHandler(this.Form1_MouseLeave);
        }

        /// <summary>
        /// Creates the grid and adds it as a child, with a 2 pixel margin on every side.
        /// </summary>
        private void initControl()
        {
            sg = new ShowGrid();
            sg.Margin = new Padding(2, 2, 2, 2);
            // During construction the entity field still has its default null value, so this
            // refresh does not run from the constructor. The grid first receives rows through
            // onNewPrice.
            if (CRateEntity != null) sg.refresh(CRateEntity.list);

            this.Controls.Add(sg);
        }

        /// <summary>
        /// Recomputes both chart polylines from priceBidList and priceAskList, then pushes the
        /// entity's list to the grid. It does not call Invalidate, so the new curves appear on the
        /// next paint of the control.
        /// </summary>
        public void onNewPrice()
        {
            setSizeFBid();
            setSizeFAsk();

            if (sg != null) 
            { 
                sg.refresh(CRateEntity.list); 
            }
        }

        /// <summary>
        /// Resetting to an empty rectangle means no region matches in paint, so any hover highlight
        /// disappears on the repaint.
        /// </summary>
        private void Form1_MouseLeave(object sender, EventArgs e)
        {
            mouseLoalPos = new System.Drawing.RectangleF();
            this.Invalidate();
        }

        /// <summary>
        /// Each check overwrites rf when it matches. In the layout that paint produces none of
        /// these rectangles overlap, so at most one can match. The BID and ASK labels, the charts,
        /// the currency codes and the volume labels are not hover targets.
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            Point mouse = e.Location;

            RectangleF rf = new RectangleF();
            if (bidRF1.Contains(mouse)) rf = bidRF1;
            if (bidRF2.Contains(mouse)) rf = bidRF2;
            if (bidRF3.Contains(mouse)) rf = bidRF3;

            if (askRF1.Contains(mouse)) rf = askRF1;
            if (askRF2.Contains(mouse)) rf = askRF2;
            if (askRF3.Contains(mouse)) rf = askRF3;

            if (l2.Contains(mouse)) rf = l2;
            if (l3.Contains(mouse)) rf = l3;
            if (l4.Contains(mouse)) rf = l4;
            if (l5.Contains(mouse)) rf = l5;
            if (l6.Contains(mouse)) rf = l6;
            if (l7.Contains(mouse)) rf = l7;

            // Repaints only when the hovered region changes, so moving within one region or across
            // empty space does not invalidate on every mouse move.
            if (mouseLoalPos != rf)
            {
                mouseLoalPos = rf;
                this.Invalidate();
            }
          
        }

        /// <summary>
        /// Raised with "B" when the large bid tile is clicked and with "A" when the large ask tile
        /// is clicked.
        /// </summary>
        public event Action<string> ClickDeal;

        /// <summary>
        /// Uses an else-if chain, so only the first rectangle containing the point is handled.
        /// Before the first paint every rectangle is empty, and Contains on a zero-width rectangle
        /// is false, so clicks do nothing until then.
        /// </summary>
        private void Form1_MouseClick(object sender, MouseEventArgs e)
        {
            Point mouse = e.Location;
            if (bidRF1.Contains(mouse))
            {
            }
            else if (bidRF2.Contains(mouse))
            {
                // The null check prevents a NullReferenceException when nothing has subscribed to
                // ClickDeal.
                if (ClickDeal != null) ClickDeal("B");
            }
            else if (askRF1.Contains(mouse))
            {
            }
            else if (askRF2.Contains(mouse))
            {
                if (ClickDeal != null) ClickDeal("A");
            }
            else if (ccy1RF.Contains(mouse))
            {
                // ccyCheck only chooses which currency code paint draws in FontColor5; the entity
                // is not changed.
                ccyCheck = true;
                this.Invalidate();
            }
            else if (ccy2RF.Contains(mouse))
            {
                ccyCheck = false;
                this.Invalidate();
            }
            else if (volume1.Contains(mouse))
            {
                // showVolume only chooses which of the five volume labels paint highlights, "1"
                // for 5M up to "5" for 25M.
                showVolume = "1";
                this.Invalidate();
            }
            else if (volume2.Contains(mouse))
            {
                showVolume = "2";
                this.Invalidate();
            }
            else if (volume3.Contains(mouse))
            {
                showVolume = "3";
                this.Invalidate();
            }
            else if (volume4.Contains(mouse))
            {
                showVolume = "4";
                this.Invalidate();
            }
            else if (volume5.Contains(mouse))
            {
                showVolume = "5";
                this.Invalidate();
            }
        }

        /// <summary>
        /// Any exception from paint is swallowed, leaving whatever had been drawn so far. For
        /// example, with no entity assigned, paint draws the background and volume labels and then
        /// stops at the first read of CRateEntity. In that case the later hit rectangles and the
        /// grid's position are left as they were.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                base.OnPaint(e);
                paint(e);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Formats the bid or ask with "N" plus DPS decimals, then splits the string from the right
        /// into three pieces. bstr3 is the last BigNumberOffset characters, bstr2 is the BigNumber
        /// characters before them, and bstr1 is everything before that. Example: 1.23456 with DPS 5
        /// gives "1.23456" (length 7); with BigNumber 2 and BigNumberOffset 1 this yields "1.23",
        /// "45" and "6". If BigNumber plus BigNumberOffset exceeds the length, Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void setSize(string side, ref string bstr1, ref string bstr2, ref string bstr3)
        {
            string priceStr = "";

            if (side == "B")
            {
                // The "N" format adds the current culture's group separators, for example
                // "1,234.50" for 1234.5 at 2 decimals in en-US. Those characters count toward the
                // lengths used in the split.
                priceStr = CRateEntity.NewPrice.Bid.ToString("N" + CRateEntity.PricePrecision.DPS.ToString());
            }
            else
            {
                priceStr = CRateEntity.NewPrice.Ask.ToString("N" + CRateEntity.PricePrecision.DPS.ToString());
            }

            // Leading part: length minus both trailing counts. In the example, 7 - 2 - 1 = 4
            // characters.
            bstr1 = priceStr.Substring(0, priceStr.Length - CRateEntity.PricePrecision.BigNumber - CRateEntity.PricePrecision.BigNumberOffset);
            bstr2 = priceStr.Substring(priceStr.Length - CRateEntity.PricePrecision.BigNumber - CRateEntity.PricePrecision.BigNumberOffset, CRateEntity.PricePrecision.BigNumber);
            // With BigNumberOffset 0 this returns an empty string, and bstr2 then runs to the end
            // of the price.
            bstr3 = priceStr.Substring(priceStr.Length - CRateEntity.PricePrecision.BigNumberOffset, CRateEntity.PricePrecision.BigNumberOffset);
        }

        /// <summary>
        /// Bid price history supplied by outside code. Items are plotted in list order from left to
        /// right, so the last item is drawn at the right edge of the bid chart.
        /// </summary>
        public List<decimal> priceBidList = new List<decimal>();
        /// <summary>
        /// Polyline points for the bid chart, rebuilt by setSizeFBid and read by paint.
        /// </summary>
        private List<PointF> listBidPF = new List<PointF>();

        public List<decimal> priceAskList = new List<decimal>();
        private List<PointF> listAskPF = new List<PointF>();

        /// <summary>
        /// Maps each bid price into the chart box tu1 (x 2 to 93, y 31 to 119). Horizontally the
        /// points step by 0.9 pixels and are right-aligned: ss = 100 - Count shifts the series so
        /// the last point lands at 2.5 + 99 * 0.9 = 91.6. With more than 100 prices ss becomes
        /// negative and the oldest points fall left of 2.5.
        /// </summary>
        private void setSizeFBid()
        {
            listBidPF.Clear();

            decimal max = priceBidList.Max();
            decimal min = priceBidList.Min();

            decimal sub = max - min;

            int height = 115;//纵坐标起始点

            int ss = 100 - priceBidList.Count;
            int jj = 0;
            // A flat series cannot be scaled, so it is drawn as a horizontal line at y 75. A
            // single price produces no points here; when the range is non-zero there are always at
            // least two prices.
            if (sub == 0)
            {
                if (priceBidList.Count >= 2)
                    foreach (decimal p in priceBidList)
                    {
                        PointF pf = new PointF((float)(2.5+(jj+ss)*0.9), 75);
                        listBidPF.Add(pf);

                        jj++;
                    }
            }
            else
            {
                // Vertical scale: the full price range spans 80 pixels. The minimum sits at y 115
                // and the maximum at y 35. Example: prices 1.1000, 1.1010, 1.1020 give range
                // 0.0020 and factor 40000, so 1.1010 maps to 115 - 0.0010 * 40000 = 75.
                float xx = (float)(80 / sub);
                foreach (decimal p in priceBidList)
                {
                    PointF pf = new PointF((float)(2.5 + (jj+ss) * 0.9), height - (float)(p - min) * xx);
                    listBidPF.Add(pf);

                    jj++;
                }
            }
        }

        /// <summary>
        /// Same mapping as setSizeFBid but for the ask chart tu2 (x 369 to 460). The last point
        /// lands at 369.5 + 99 * 0.9 = 458.6, and the same empty-list precondition applies.
        /// </summary>
        private void setSizeFAsk()
        {
            listAskPF.Clear();

            decimal max = priceAskList.Max();
            decimal min = priceAskList.Min();

            decimal sub = max - min;

            int height = 115;//纵坐标起始点

            int ss = 100 - priceAskList.Count;
            int jj = 0;
            if (sub == 0)
            {
                if (priceAskList.Count >= 2)
                    foreach (decimal p in priceAskList)
                    {
                        PointF pf = new PointF((float)(369.5+(jj+ss)*0.9), 75);
                        listAskPF.Add(pf);

                        jj++;
                    }
            }
            else
            {
                float xx = (float)(80 / sub);
                foreach (decimal p in priceAskList)
                {
                    PointF pf = new PointF((float)(369.5 + (jj+ss) * 0.9), height - (float)(p - min) * xx);
                    listAskPF.Add(pf);

                    jj++;
                }
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns contextMenuStrip1, so it is disposed here. The base
            // Dispose then disposes the child controls, including sg.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every rectangle below starts empty. paint gives each one its size and location, and the
        /// mouse handlers read them.
        /// </summary>
        private RectangleF tu1 = new RectangleF();
        private RectangleF bidRF1 = new RectangleF();
        private RectangleF bidRF2 = new RectangleF();
        private RectangleF bidRF3 = new RectangleF();
        private RectangleF tu2 = new RectangleF();
        private RectangleF askRF1 = new RectangleF();
        private RectangleF askRF2 = new RectangleF();
        private RectangleF askRF3 = new RectangleF();

        private RectangleF rf300 = new RectangleF();

        /// <summary>
        /// Row of eight 55 by 20 boxes at y 121, placed 57 pixels apart from x 4 to x 403. l1 and
        /// l8 hold the BID and ASK labels; l2 to l7 hold step labels and highlight on hover.
        /// </summary>
        private RectangleF l1 = new RectangleF();
        private RectangleF l2 = new RectangleF();
        private RectangleF l3 = new RectangleF();
        private RectangleF l4 = new RectangleF();
        private RectangleF l5 = new RectangleF();
        private RectangleF l6 = new RectangleF();
        private RectangleF l7 = new RectangleF();
        private RectangleF l8 = new RectangleF();

        /// <summary>
        /// Hit areas around the two currency codes, sized from their measured text.
        /// </summary>
        private RectangleF ccy1RF = new RectangleF();
        private RectangleF ccy2RF = new RectangleF();
        private bool ccyCheck = true;//是否大捞色

        /// <summary>
        /// Holds "1" to "5"; the default "3" highlights the 15M label.
        /// </summary>
        private string showVolume = "3";//volume配置

        private RectangleF volume1 = new RectangleF();
        private RectangleF volume2 = new RectangleF();
        private RectangleF volume3 = new RectangleF();
        private RectangleF volume4 = new RectangleF();
        private RectangleF volume5 = new RectangleF();
        private RectangleF volume6 = new RectangleF();
        private RectangleF volume7 = new RectangleF();

        /// <summary>
        /// Draws everything in a fixed back-to-front order: background, volume labels, currency
        /// pair, charts, price tiles, step row, headers, then positions the grid. While drawing it
        /// also assigns every hit rectangle. Any change to a drawn position must be mirrored in its
        /// rectangle, or hover and click will drift from what is on screen.
        /// </summary>
        private void paint(System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Fills the whole client area first, because the paint styles set in the constructor
            // skip the normal background erase.
            g.FillRectangle(new SolidBrush(CStyle.BgColor) ,new RectangleF(new PointF(0, 0), this.Size));

            g.SmoothingMode = SmoothingMode.AntiAlias;

            rf300.Size = new SizeF(300, 30);
            rf300.Location = new PointF(0, 0);

            // Volume labels run left to right at y 8, each starting 4 pixels after the previous
            // label's measured width. Example: if "5M" measures 20 wide, "10M" starts at 28.
            SizeF tt = g.MeasureString("5M", CStyle.Font10);
            Brush s1 = new SolidBrush((showVolume=="1") ? CStyle.FontColor5 : CStyle.FontColor1);
            g.DrawString("5M", CStyle.Font10, s1, new PointF(4, 8));

            Brush s2 = new SolidBrush((showVolume == "2") ? CStyle.FontColor5 : CStyle.FontColor1);
            SizeF tt2 = g.MeasureString("10M", CStyle.Font10);
            g.DrawString("10M", CStyle.Font10, s2, new PointF(8 + tt.Width, 8));

            Brush s3 = new SolidBrush((showVolume == "3") ? CStyle.FontColor5 : CStyle.FontColor1);
            SizeF tt3 = g.MeasureString("15M", CStyle.Font10);
            g.DrawString("15M", CStyle.Font10, s3, new PointF(8 + tt.Width + 4 + tt2.Width, 8));

            Brush s4 = new SolidBrush((showVolume == "4") ? CStyle.FontColor5 : CStyle.FontColor1);
            SizeF tt4 = g.MeasureString("20M", CStyle.Font10);
            g.DrawString("20M", CStyle.Font10, s4, new PointF(8 + tt.Width + 4 + tt2.Width + 4 + tt3.Width, 8));

            Brush s5 = new SolidBrush((showVolume == "5") ? CStyle.FontColor5 : CStyle.FontColor1);
            SizeF tt5 = g.MeasureString("25M", CStyle.Font10);
            g.DrawString("25M", CStyle.Font10, s5, new PointF(8 + tt.Width + 4 + tt2.Width + 4 + tt3.Width + 4 + tt4.Width, 8));

            // Each hit rectangle reuses the label's measured size and drawing position, so the
            // clickable area matches the text.
            volume1.Size = tt;
            volume1.Location = new PointF(4, 8);
            volume2.Size = tt2;
            volume2.Location = new PointF(8 + tt.Width, 8);
            volume3.Size = tt3;
            volume3.Location = new PointF(8 + tt.Width + 4 + tt2.Width, 8);
            volume4.Size = tt4;
            volume4.Location = new PointF(8 + tt.Width + 4 + tt2.Width + 4 + tt3.Width, 8);
            volume5.Size = tt5;
            volume5.Location = new PointF(8 + tt.Width + 4 + tt2.Width + 4 + tt3.Width + 4 + tt4.Width, 8);

            // The currency pair starts at x 380. Ccy2 begins at 380 plus Ccy1's measured width,
            // and the slash is drawn 5 pixels left of that point.
            SizeF ccy1 = g.MeasureString(CRateEntity.Ccy1, CStyle.Font10);
            ccy1RF.Size = new SizeF(ccy1.Width, ccy1.Height);
            ccy1RF.Location = new PointF(380, 8);
            Brush bb1 = new SolidBrush(ccyCheck ? CStyle.FontColor5 : CStyle.FontColor4);
            g.DrawString(CRateEntity.Ccy1, CStyle.Font10, bb1, new PointF(380, 8));

            Brush bbxg = new SolidBrush(CStyle.FontColor4);
            g.DrawString("/", CStyle.Font10, bbxg, new PointF(380 + ccy1.Width - 5, 8));

            SizeF ccy2 = g.MeasureString(CRateEntity.Ccy2, CStyle.Font10);
            ccy2RF.Size = new SizeF(ccy2.Width, ccy2.Height);
            ccy2RF.Location = new PointF(380 + ccy1.Width, 8);
            Brush bb2 = new SolidBrush(ccyCheck ? CStyle.FontColor4 : CStyle.FontColor5);
            g.DrawString(CRateEntity.Ccy2, CStyle.Font10, bb2, new PointF(380 + ccy1.Width, 8));

            // Bid chart background; the polyline is drawn after it so it appears on top.
            tu1.Size = new SizeF(91, 88);
            tu1.Location = new PointF(2, 31);
            g.FillRectangle(new SolidBrush(CStyle.BgColor1), tu1);

            Pen pC1 = new Pen(CStyle.LineColor1, 2);

            // Draws consecutive segments, so fewer than two points draws nothing.
            for (int i = 0; i < listBidPF.Count - 1; i++)
            {
                PointF p1 = listBidPF[i];
                PointF p2 = listBidPF[i+1];
                g.DrawLine(pC1, p1, p2);
            }

            // AIndicator "1" selects FontColor3, "-1" selects FontColor2, and anything else
            // FontColor4. This colour is used for the bid's big figure; BIndicator below colours
            // the ask's.
            Color aa0=CStyle.FontColor4;
            if (CRateEntity.AIndicator == "1")
            {
                aa0 = CStyle.FontColor3;
            }
            else if (CRateEntity.AIndicator == "-1")
            {
                aa0 = CStyle.FontColor2;
            }
            else
            {
                aa0 = CStyle.FontColor4;
            }

            Color aa1 = CStyle.FontColor4;
            if (CRateEntity.BIndicator == "1")
            {
                aa1 = CStyle.FontColor3;
            }
            else if (CRateEntity.BIndicator == "-1")
            {
                aa1 = CStyle.FontColor2;
            }
            else
            {
                aa1 = CStyle.FontColor4;
            }

            // Small upper-left bid tile (95,31) holding the leading part of the price, filled with
            // BgColor2 while hovered.
            bidRF1.Size = new SizeF(42, 43);
            bidRF1.Location = new PointF(95, 31);
            if (mouseLoalPos == bidRF1) g.FillRectangle(new SolidBrush(CStyle.BgColor2), bidRF1);
            else
                g.FillRectangle(new SolidBrush(CStyle.BgColor1), bidRF1);

            // Large bid tile (139,31), the click target that raises ClickDeal("B").
            bidRF2.Size = new SizeF(91, 88);
            bidRF2.Location = new PointF(139, 31);
            if (mouseLoalPos == bidRF2) g.FillRectangle(new SolidBrush(CStyle.BgColor2), bidRF2);
            else
                g.FillRectangle(new SolidBrush(CStyle.BgColor1), bidRF2);

            // A bid of zero or less shows "N/A" in FontColor2 instead of being split.
            if (CRateEntity.NewPrice.Bid > 0 ) 
            {
                string bstr1 = "";
                string bstr2 = "";
                string bstr3 = "";
            setSize("B",ref bstr1, ref bstr2, ref bstr3 );

                    SizeF ss1 = g.MeasureString(bstr1, CStyle.Font13);
                    Brush bb21 = new SolidBrush(CStyle.FontColor1);
                    // Centres the leading part in a 44 by 44 box starting at (94,30): x = 94 + (44
                    // - width) / 2.
                    g.DrawString(bstr1, CStyle.Font13, bb21, new PointF(94 + (44 - ss1.Width) / 2, 30 + (44 - ss1.Height) / 2));

                    SizeF ss2 = g.MeasureString(bstr2, CStyle.Font40);
                    Brush bb22 = new SolidBrush(aa0);
                    SizeF ss3 = g.MeasureString(bstr3, CStyle.Font13);
                    Brush bb23 = new SolidBrush(CStyle.FontColor1);
                    // The big figure is centred on its own within the 91 pixel tile at y 55.
                    g.DrawString(bstr2, CStyle.Font40, bb22, new PointF(139 + (91 - ss2.Width) / 2, 55));
                    // The tail's x is where it would start if big figure plus tail were centred
                    // together. Example: widths 50 and 10 give 139 + (91 - 60) / 2 + 50 = 204.5.
                    g.DrawString(bstr3, CStyle.Font13, bb23, new PointF(139 + (91 - ss2.Width - ss3.Width) / 2+ss2.Width, 85));
            }
            else
            {
                SizeF ss2 = g.MeasureString("N/A", CStyle.Font40);
                Brush bb22 = new SolidBrush(CStyle.FontColor2);
                g.DrawString("N/A", CStyle.Font40, bb22, new PointF(139 + (91 - ss2.Width) / 2, 55));
            }

            // The venue name is centred near the top of the big tile and is drawn even when the
            // price shows N/A.
            SizeF bvl = g.MeasureString(CRateEntity.NewPrice.BidVenue, CStyle.Font9); ;
            Brush bvlb = new SolidBrush(CStyle.FontColor1);
            g.DrawString(CRateEntity.NewPrice.BidVenue, CStyle.Font9, bvlb, new PointF(139 + (91-bvl.Width)/2, 39));

            // Small lower-left bid tile showing ShowBidVolume centred inside it.
            bidRF3.Size = new SizeF(42, 43);
            bidRF3.Location = new PointF(95, 76);
            if (mouseLoalPos == bidRF3) g.FillRectangle(new SolidBrush(CStyle.BgColor2), bidRF3);
            else
                g.FillRectangle(new SolidBrush(CStyle.BgColor1), bidRF3);
            SizeF sv = g.MeasureString(CRateEntity.ShowBidVolume, CStyle.Font11);
            Brush svb = new SolidBrush(CStyle.FontColor1);
            g.DrawString(CRateEntity.ShowBidVolume, CStyle.Font11, svb, new PointF(94 + (44 - sv.Width) / 2, 75 + (44 - sv.Height) / 2));

            // The ask side mirrors the bid side. The large tile askRF2 is at x 232, and the small
            // tiles askRF1 and askRF3 are at x 325, to its right.
            askRF1.Size = new SizeF(42, 43);
            askRF1.Location = new PointF(325, 31);

            if (mouseLoalPos == askRF1) g.FillRectangle(new SolidBrush(CStyle.BgColor2), askRF1);
            else
                g.FillRectangle(new SolidBrush(CStyle.BgColor1), askRF1);


            askRF2.Size = new SizeF(91, 88);
            askRF2.Location = new PointF(232, 31);

            if (mouseLoalPos == askRF2) g.FillRectangle(new SolidBrush(CStyle.BgColor2), askRF2);
            else
                g.FillRectangle(new SolidBrush(CStyle.BgColor1), askRF2);

            // A non-positive ask shows "N/A" in FontColor3, the opposite colour choice to the bid
            // side.
            if (CRateEntity.NewPrice.Ask > 0 )
            {
                string bstr1 = "";
                string bstr2 = "";
                string bstr3 = "";
                setSize("A",ref bstr1, ref bstr2, ref bstr3);

                SizeF ss1 = g.MeasureString(bstr1, CStyle.Font13);
                    Brush bb21 = new SolidBrush(CStyle.FontColor1);
                g.DrawString(bstr1, CStyle.Font13, bb21, new PointF(325 + (42-ss1.Width)/2, 30 + (42 - ss1.Height)/2));

                    SizeF ss2 = g.MeasureString(bstr2, CStyle.Font40);
                    Brush bb22 = new SolidBrush(aa1);
                    SizeF ss3 = g.MeasureString(bstr3, CStyle.Font13);
                    Brush bb23 = new SolidBrush(CStyle.FontColor1);
                    g.DrawString(bstr2, CStyle.Font40, bb22, new PointF(232 + (91 - ss2.Width) / 2, 55));
                    g.DrawString(bstr3, CStyle.Font13, bb23, new PointF(232 + (91 - ss2.Width - ss3.Width) / 2 + ss2.Width, 85));

            }
            else
            {
                SizeF ss2 = g.MeasureString("N/A", CStyle.Font40);
                Brush bb22 = new SolidBrush(CStyle.FontColor3);
                g.DrawString("N/A", CStyle.Font40, bb22, new PointF(232 + (91 - ss2.Width) / 2, 55));
            }

            SizeF avl = g.MeasureString(CRateEntity.NewPrice.AskVenue, CStyle.Font9);
            Brush avlb = new SolidBrush(CStyle.FontColor1);
            g.DrawString(CRateEntity.NewPrice.AskVenue, CStyle.Font9, avlb, new PointF(232 + (91-avl.Width) / 2, 39));

            askRF3.Size = new SizeF(42, 43);
            askRF3.Location = new PointF(325, 76);

            if (mouseLoalPos == askRF3) g.FillRectangle(new SolidBrush(CStyle.BgColor2), askRF3);
            else
                g.FillRectangle(new SolidBrush(CStyle.BgColor1), askRF3);

            SizeF ask = g.MeasureString(CRateEntity.ShowAskVolume, CStyle.Font11);
            Brush askb = new SolidBrush(CStyle.FontColor1);
            g.DrawString(CRateEntity.ShowAskVolume, CStyle.Font11, askb, new PointF(325 + (44 - ask.Width) / 2, 75 + (44 - ask.Height) / 2));

            // Ask chart background at x 369, matching the 369.5 base used by setSizeFAsk.
            tu2.Size = new SizeF(91, 88);
            tu2.Location = new PointF(369, 31);
            g.FillRectangle(new SolidBrush(CStyle.BgColor1), tu2);

            Pen pC2 = new Pen(CStyle.LineColor2, 2);

            for (int i = 0; i < listAskPF.Count - 1; i++)
            {
                PointF p1 = listAskPF[i];
                PointF p2 = listAskPF[i + 1];
                g.DrawLine(pC2, p1, p2);
            }

            // BID label box; it has no highlight state because it is not a hover target.
            l1.Size = new SizeF(55, 20);
            l1.Location = new PointF(4, 121);
            DrawFilletUtil.Draw(l1, g, 8, false, CStyle.BgColor3, CStyle.BgColor3);

            SizeF bid = g.MeasureString("BID", CStyle.Font10);
            Brush bidb = new SolidBrush(CStyle.FontColor1);
            g.DrawString("BID", CStyle.Font10, bidb, new PointF(4 + (55 - bid.Width) / 2, 121 + (20 - bid.Height) / 2));

            l2.Size = new SizeF(55, 20);
            l2.Location = new PointF(61, 121);

            // Step boxes use BgColor4 while hovered and BgColor3 otherwise. Each label is centred
            // in its box using its measured size.
            if (mouseLoalPos == l2) DrawFilletUtil.Draw(l2, g, 8, false, CStyle.BgColor4, CStyle.BgColor4);
            else
                DrawFilletUtil.Draw(l2, g, 8, false, CStyle.BgColor3, CStyle.BgColor3);

            SizeF n5 = g.MeasureString("-1/2", CStyle.Font10);
            Brush n5b = new SolidBrush(CStyle.FontColor1);
            g.DrawString("-1/2", CStyle.Font10, n5b, new PointF(61 + (55 - n5.Width) / 2, 121 + (20 - n5.Height) / 2));

            l3.Size = new SizeF(55, 20);
            l3.Location = new PointF(118, 121);

            if (mouseLoalPos == l3) DrawFilletUtil.Draw(l3, g, 8, false, CStyle.BgColor4, CStyle.BgColor4);
            else
                DrawFilletUtil.Draw(l3, g, 8, false, CStyle.BgColor3, CStyle.BgColor3);

            SizeF n6 = g.MeasureString("0", CStyle.Font10);
            Brush n6b = new SolidBrush(CStyle.FontColor1);
            g.DrawString("0", CStyle.Font10, n6b, new PointF(118 + (55 - n6.Width) / 2, 121 + (20 - n6.Height) / 2));

            l4.Size = new SizeF(55, 20);
            l4.Location = new PointF(175, 121);

            if (mouseLoalPos == l4) DrawFilletUtil.Draw(l4, g, 8, false, CStyle.BgColor4, CStyle.BgColor4);
            else
                DrawFilletUtil.Draw(l4, g, 8, false, CStyle.BgColor3, CStyle.BgColor3);

            SizeF n7 = g.MeasureString("+1/2", CStyle.Font10);
            Brush n7b = new SolidBrush(CStyle.FontColor1);
            g.DrawString("+1/2", CStyle.Font10, n7b, new PointF(175 + (55 - n7.Width) / 2, 121 + (20 - n7.Height) / 2));

            l5.Size = new SizeF(55, 20);
            l5.Location = new PointF(232, 121);

            if (mouseLoalPos == l5) DrawFilletUtil.Draw(l5, g, 8, false, CStyle.BgColor4, CStyle.BgColor4);
            else
                DrawFilletUtil.Draw(l5, g, 8, false, CStyle.BgColor3, CStyle.BgColor3);

            SizeF n8 = g.MeasureString("-1/2", CStyle.Font10);
            Brush n8b = new SolidBrush(CStyle.FontColor1);
            g.DrawString("-1/2", CStyle.Font10, n8b, new PointF(232 + (55 - n8.Width) / 2, 121 + (20 - n8.Height) / 2));

            l6.Size = new SizeF(55, 20);
            l6.Location = new PointF(289, 121);

            if (mouseLoalPos == l6) DrawFilletUtil.Draw(l6, g, 8, false, CStyle.BgColor4, CStyle.BgColor4);
            else
                DrawFilletUtil.Draw(l6, g, 8, false, CStyle.BgColor3, CStyle.BgColor3);

            SizeF n9 = g.MeasureString("0", CStyle.Font10);
            Brush n9b = new SolidBrush(CStyle.FontColor1);
            g.DrawString("0", CStyle.Font10, n9b, new PointF(289 + (55 - n9.Width) / 2, 121 + (20 - n9.Height) / 2));

            l7.Size = new SizeF(55, 20);
            l7.Location = new PointF(346, 121);

            if (mouseLoalPos == l7) DrawFilletUtil.Draw(l7, g, 8, false, CStyle.BgColor4, CStyle.BgColor4);
            else
                DrawFilletUtil.Draw(l7, g, 8, false, CStyle.BgColor3, CStyle.BgColor3);

            SizeF n10 = g.MeasureString("+1/2", CStyle.Font10);
            Brush n10b = new SolidBrush(CStyle.FontColor1);
            g.DrawString("+1/2", CStyle.Font10, n10b, new PointF(346 + (55 - n10.Width) / 2, 121 + (20 - n10.Height) / 2));

            l8.Size = new SizeF(55, 20);
            l8.Location = new PointF(403, 121);
            DrawFilletUtil.Draw(l8, g, 8, false, CStyle.BgColor3, CStyle.BgColor3);

            SizeF ask1 = g.MeasureString("ASK", CStyle.Font10);
            Brush ask1b = new SolidBrush(CStyle.FontColor1);
            g.DrawString("ASK", CStyle.Font10, ask1b, new PointF(403 + (55 - ask1.Width) / 2, 121 + (20 - ask1.Height) / 2));

            // Column headers along y 150. The left-side labels start at fixed x positions. The
            // right-side labels are right-aligned by subtracting their measured width, so they end
            // at x 335, 389 and 457.
            SizeF lbs = g.MeasureString("可成交量", CStyle.Font8Tahoma);

            SizeF rbbb = g.MeasureString("订单", CStyle.Font8Tahoma);
            SizeF rbbbb = g.MeasureString("报价方", CStyle.Font8Tahoma);
            SizeF rbb = g.MeasureString("卖出价", CStyle.Font8Tahoma);

            SizeF rsb = g.MeasureString("买入价", CStyle.Font8Tahoma);

            Brush cbxb = new SolidBrush(CStyle.FontColor1);

            g.DrawString("可成交量", CStyle.Font8Tahoma, cbxb, new PointF(7, 150));
            g.DrawString("订单", CStyle.Font8Tahoma, cbxb, new PointF(75, 150));
            g.DrawString("报价方", CStyle.Font8Tahoma, cbxb, new PointF(124, 150));
            g.DrawString("卖出价", CStyle.Font8Tahoma, cbxb, new PointF(180, 150));
            g.DrawString("买入价", CStyle.Font8Tahoma, cbxb, new PointF(239, 150));
            g.DrawString("报价方", CStyle.Font8Tahoma, cbxb, new PointF(335 - rbbbb.Width, 150));
            g.DrawString("订单", CStyle.Font8Tahoma, cbxb, new PointF(389 - rbbb.Width, 150));
            g.DrawString("可成交量", CStyle.Font8Tahoma, cbxb, new PointF(457 - lbs.Width, 150));

            // Places the grid under the headers on every completed paint, filling the area from y
            // 172 downward.
            sg.Size = new Size(460, 150);
            sg.Location = new Point(2, 172);
        }

        private void CRate_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// On a single right-button press inside the top 300 by 30 strip, which holds the volume
        /// labels, this rebuilds the context menu with the volume entries. A press anywhere else
        /// leaves the menu with no items.
        /// </summary>
        private void CRate_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                this.contextMenuStrip1.Items.Clear();
                if (e.X >= 0 && e.X <= 300 && e.Y >= 0 && e.Y <= 30)
                {
                    this.contextMenuStrip1.Items.Add("5M");
                    this.contextMenuStrip1.Items.Add("10M");
                    this.contextMenuStrip1.Items.Add("15M");
                    this.contextMenuStrip1.Items.Add("20M");
                    this.contextMenuStrip1.Items.Add("25M");
                    this.contextMenuStrip1.Items.Add("Custom");
                    this.contextMenuStrip1.Items.Add("Clear");
                    this.contextMenuStrip1.Items.Add("New");
                }
            }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem2.Text = "2";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem3.Text = "3";
            // 
            // CRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Name = "CRate";
            this.Size = new System.Drawing.Size(464, 324);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CRate_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CRate_MouseDown);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;


        #endregion
    }
}
