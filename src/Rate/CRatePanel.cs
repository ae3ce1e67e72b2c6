/*
 * Shows one live rate tile by wrapping a single CRate control. When the panel loads, it subscribes
 * to the SPOT price topic for the entity's symbol, and it unsubscribes when disposed or when
 * unSubscribePrice is called. Each incoming price sets indicators against the previous price,
 * extends rolling bid and ask histories, and redraws the tile.
 */
using Brivalin.RN.Common.Handler;
using Brivalin.RN.Common.MrtData;
using Brivalin.RN.Common.Utils;
using Brivalin.RN.Plugin.RatePanel.Rate.Model;
using Galvefen.Foundation.Message;
using Galvefen.Model.RN.MO.Message;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;

namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    public partial class CRatePanel : XtraUserControl, ISubScribeMrtData
    {
        public IRNHandler IRNHandler { get; set; }
        /// <summary>
        /// Rolling bid history of at most 99 values, oldest first; the same list instance is handed
        /// to cRate1 on every price, as is priceAsk.
        /// </summary>
        private List<decimal> priceBid = new List<decimal>();
        private List<decimal> priceAsk = new List<decimal>();
        public CRatePanel()
        {
            InitializeComponent();


            this.Load += CRatePanel_Load;
            this.Disposed += CRatePanel_Disposed;
        }

        /// <summary>
        /// IRNHandler and the entity set through init must both exist before Load, because the
        /// topic below is built from the entity's symbol code.
        /// </summary>
        private void CRatePanel_Load(object sender, EventArgs e)
        {
            List<string> paras = new List<string>();
            paras.Add(getPriceParas());
            IRNHandler.IMrtDataHandler.Start();
            IRNHandler.IMrtDataHandler.SubScribeMarDatas(paras, this);
            cRate1.ClickDeal += cRate1_ClickDeal;
        }

        private void cRate1_ClickDeal(string obj)
        {
            OrderUtil.Open(this, new NewOrderSingle());
        }

        private string getPriceParas()
        {
            return TopicUtils.getTopic("BRIVALIN", cRate1.CRateEntity.SymbolCode,"","SPOT");
        }
        public void unSubscribePrice() {
            CRatePanel_Disposed(null,null);
        }

        private void CRatePanel_Disposed(object sender, EventArgs e)
        {
            List<string> paras = new List<string>();
            paras.Add(getPriceParas());
            IRNHandler.IMrtDataHandler.UnSubScribeMarDatas(paras, this);
        }

        public void OnMrtData(MarketDataSnapshotFullRefresh marketData)
        {
        }

        public void OnNewPrice(NewPrice newPrice)
        {
            // A bid above the stored price gives "-1", below gives "1", equal gives "0"; the ask
            // below uses the same mapping, and the stored NewPrice must be non-null.
            decimal bidresult = newPrice.Bid - cRate1.CRateEntity.NewPrice.Bid;
            if (bidresult > 0)
            {
                cRate1.CRateEntity.BIndicator = "-1";
            }
            else if (bidresult < 0)
            {
                cRate1.CRateEntity.BIndicator = "1";

            }
            else cRate1.CRateEntity.BIndicator = "0";


            decimal askresult = newPrice.Ask - cRate1.CRateEntity.NewPrice.Ask;
            if (askresult > 0)
            {
                cRate1.CRateEntity.AIndicator = "-1";
            }
            else if (askresult < 0)
            {
                cRate1.CRateEntity.AIndicator = "1";

            }
            else cRate1.CRateEntity.AIndicator = "0";

            // Replaced only after both comparisons, since they read the previous price.
            cRate1.CRateEntity.NewPrice = newPrice;
            // At 99 entries the oldest is dropped before adding, so the 100th price leaves 99
            // values, the 2nd through the 100th.
            if (priceBid.Count == 99)
                priceBid.RemoveAt(0);
            if (priceAsk.Count == 99)
                priceAsk.RemoveAt(0);
            priceBid.Add(newPrice.Bid);
            priceAsk.Add(newPrice.Ask);
            cRate1.priceBidList = priceBid;
            cRate1.priceAskList = priceAsk;
            cRate1.onNewPrice();
            cRate1.Invalidate();


        }

        public void init(CRateEntity cRateEntity)
        {
            cRate1.CRateEntity = cRateEntity;
        }
    }
}
