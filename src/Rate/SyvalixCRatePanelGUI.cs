/*
 * Hosts a flow layout of rate tiles, one per symbol the current user has saved. On load, a pool
 * thread reads the saved symbols through the currency-set service, then the tiles are rebuilt on
 * the UI thread while a loading overlay covers the layout. Choosing symbols in the AddSymbol
 * dialog replaces the list and starts the same rebuild. Each rebuild unsubscribes and drops the
 * old tiles before creating new ones from the Spring container, and a toggle button flips the
 * Aggregated flag on the current entities.
 */
using System;
using System.Collections.Generic;
using Brivalin.Plugin.Imp;
using DevExpress.XtraEditors;
using Brivalin.UI.Loading;
using Brivalin.RN.Plugin.RatePanel.Rate.Model;
using Brivalin.RN.Common.Utils;
using Brivalin.Common;
using Galvefen.Foundation.Utils;
using Galvefen.Foundation.Condition;
using Galvefen.Foundation.Message;
using Brivalin.RN.Common.MrtData;
using Brivalin.Common.Core;
using Galvefen.Model.RN;
using Brivalin.RN.Common.Orders.Data;

namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    public partial class SyvalixCRatePanelGUI : IPluginDevImpl
    {
        public ISyvalixRatepanelCcySetBLLService ISyvalixRatepanelCcySetBLLService { get; set; }
        public ISyvalixSymbolCache ISyvalixSymbolCache { get; set; }

        #region 初始化
        public SyvalixCRatePanelGUI()
        {
            InitializeComponent();


            this.Load += SyvalixCRatePanelGUI_Load;

        }

        private void SyvalixCRatePanelGUI_Load(object sender, EventArgs e)
        {
            init();
        }
        #endregion
        #region 全局变量
        public List<CRateEntity> CRateEntitys { get; set; } = new List<CRateEntity>();
        List<CRatePanel> CRatePanels = new List<CRatePanel>();
        private List<Symbol> symbols = new List<Symbol>();
        public List<Symbol> Symbols
        {
            get
            {
                return symbols;
            }
            set
            {

                // The assignment and rebuild run on a pool thread, so right after a set the getter
                // can still return the previous list.
                ThreadPoolHelper.QueueUserWorkItem(o =>
                {
                    symbols = value;
                    initCRateEntitys();
                });
            }
        }

        private Loading loading = new Loading();
        /// <summary>
        /// Current aggregation state written by simpleButton1_Click; GetCRatePanelEntitys does not
        /// set Aggregated on entities it builds.
        /// </summary>
        bool agg = false;
        #endregion
        #region 方法层
        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // The overlay is shown before the background work starts, and because Invoke is
            // synchronous the rebuild has finished on the UI thread before setUIStatus(true) hides
            // it.
            setUIStatus(false);
            ThreadPoolHelper.QueueUserWorkItem(o =>
            {
                symbols = getSymbol();
                initCRateEntitys();
                setUIStatus(true);
            });
        }
        /// <summary>
        /// 获取用户选中的品种
        /// </summary>
        /// <returns></returns>
        private List<Symbol> getSymbol()
        {

            // The service implementation in this document returns rows ordered by Theorder
            // ascending, or an empty list on failure, so an error yields zero tiles instead of an
            // exception.
            List<SyvalixRatepanelCcySet> resmodel = ISyvalixRatepanelCcySetBLLService.SelectSyvalixRatepanelCcySet(LocalEnv.UserInfo.UserName);

            List<Symbol> ls = new List<Symbol>();
            foreach (var item in resmodel)
            {
                Symbol symbol = new Symbol();
                symbol.SymbolCode = item.Symbol;
                ls.Add(symbol);
            }
            return ls;
        }
        /// <summary>
        /// 根据用户选中的制造报价面板
        /// </summary>
        /// <returns></returns>
        private void initCRateEntitys()
        {
            // Any exception while rebuilding is logged. Whatever tiles were already placed stay
            // on screen.
            try
            {
                // When called from a pool thread, this re-enters itself through Invoke so that
                // every control change below happens on the UI thread.
                if (!Disposing && IsHandleCreated && InvokeRequired)
                {//判断这个窗体是否没有被销毁&&判断这个窗体的操作句柄是否已经创建&&判断这个窗体是否InvokeRequired=true
                    this.Invoke(new Simple(initCRateEntitys), null);
                }
                else
                {
                    flowLayoutPanel1.Clear2();
                    CRateEntitys = GetCRatePanelEntitys(symbols);
                    // Old tiles are unsubscribed before the list is cleared so their subscriptions
                    // stop delivering prices to discarded panels.
                    foreach (CRatePanel item in CRatePanels)
                        item.unSubscribePrice();
                    CRatePanels.Clear();
                    if (CRateEntitys != null)
                    {
                        foreach (var item in CRateEntitys)
                        {
                            // init must run before the tile is added, because the tile's Load
                            // handler reads the entity's symbol to build its subscription topic.
                            CRatePanel cRatePanel = SpringHelper.GetObject<CRatePanel>("RONACRatePanel");
                            cRatePanel.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
                            cRatePanel.init(item);
                            CRatePanels.Add(cRatePanel);
                            flowLayoutPanel1.Controls2.Add(cRatePanel);
                        }
                    }
                    flowLayoutPanel1.Init();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex.Message);
            }

        }

        private string getPriceParas(string symbol)
        {
            return TopicUtils.getTopic("BRIVALIN", symbol, null, "SPOT");
        }
        /// <summary>
        /// 根据用户选中的获取制造报价面板实体
        /// </summary>
        /// <returns></returns>
        private List<CRateEntity> GetCRatePanelEntitys(List<Symbol> symbols)
        {

            List<CRateEntity> cRateEntities = new List<CRateEntity>();
            foreach (var symbol in symbols)
            {
                CRateEntity cRateEntity = new CRateEntity();
                cRateEntity.SymbolCode = symbol.SymbolCode;
                // The empty NewPrice gives CRatePanel.OnNewPrice a non-null previous price to
                // compare the first tick against.
                cRateEntity.NewPrice = new NewPrice();
                // One entity is built per symbol, keeping the input order, with real-time symbol
                // data looked up from the cache by code.
                cRateEntity.SyvalixSymbol = ISyvalixSymbolCache.GetSymbolRt(cRateEntity.SymbolCode);
                cRateEntities.Add(cRateEntity);
            }
            return cRateEntities;
        }
        /// <summary>
        /// 设置界面状态
        /// </summary>
        /// <param name="status">是否完成了(true表示完成，显示界面，关闭loading)</param>
        private void setUIStatus(bool status)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the overlay change is done on the UI
                // thread.
                Invoke(new SimpleBool(setUIStatus), new object[] { status });
            }
            else
            {
                if (status)
                {
                    loading.Hide();
                }
                else
                {
                    loading.Show(flowLayoutPanel1);
                }
            }
        }

        #endregion
        #region 触发事件


        private void simpleButton9_Click(object sender, EventArgs e)
        {
            AddSymbol panelSet = SpringHelper.GetObject<AddSymbol>("SYVALIXAddSymbol");
            panelSet.SendData += panelSet_SendData;
            panelSet.ShowDialog();
        }

        private void panelSet_SendData(List<Symbol> obj)
        {
            // A null list from the dialog leaves the current tiles untouched.
            if (obj != null)
                Symbols = obj;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Each click flips agg and writes the new value to every entity currently in
            // CRateEntitys.
            if (!agg)
            {
                agg = true;
                foreach (var item in CRateEntitys)
                {
                    item.Aggregated = true;
                }
            }
            else
            {
                agg = false;
                foreach (var item in CRateEntitys)
                {
                    item.Aggregated = false;
                }
            }
        }
        #endregion




    }
}
