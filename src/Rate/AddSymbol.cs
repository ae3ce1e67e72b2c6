/*
 * Lets the user choose and order up to eight symbols, moving names between an available list
 * (lbSymbol) and a selected list (lbSelect). On load, the available list is filled from the symbol
 * cache. A thread-pool job then reads the user's saved selection from the service and moves the
 * saved names that still exist in the cache into the selected list on the UI thread; Save stays
 * disabled until that job ends. Save turns the selected list into records numbered by position,
 * stores them, raises SendData and closes. Both service properties must be assigned before the
 * form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brivalin.Common;
using Brivalin.Pingo.Utils.UI.Dialog;
using Brivalin.RN.Plugin.RatePanel;
using Brivalin.RN.Plugin.RatePanel.Rate.Model;
using Brivalin.RN.Common.Orders.Data;
using DevExpress.XtraEditors;
using Galvefen.Model.RN;
using Galvefen.Foundation.Utils;
using Brivalin.Pingo.Utils.UI.Inputbox;

namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    public partial class AddSymbol : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Read on a pool thread during Load and called on Save; must be set before the form is
        /// shown.
        /// </summary>
        public ISyvalixRatepanelCcySetBLLService ISyvalixRatepanelCcySetBLLService { get; set; }

        /// <summary>
        /// Read once in Load to fill the available list; a null value makes Load throw.
        /// </summary>
        public ISyvalixSymbolCache ISyvalixSymbolCache { get; set; } 
        //所有的Symbol list
        private List<SyvalixSymbol> symbolRts =null;

        /// <summary>
        /// Cap on the selected list, checked by the single right move and by Save. The warning text
        /// in Save spells out "eight", so changing this also needs that text changed.
        /// </summary>
        private int maxValue = 8;

        public AddSymbol()
        {
            // Controls must exist before the handlers below are attached.
            InitializeComponent();
            this.Load += AddSymbolForm_Load;
            // Without UseForeColor the ForeColor set in the style handler would not take effect.
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;

            this.btnLeft.Click += btnLeft_Click;
            this.btnRight.Click += btnRight_Click;
            this.btnSave.Click += btnSave_Click;
            this.btnDoubleRight.Click += btnDoubleRight_Click;
            this.btnDoubleLeft.Click += btnDoubleLeft_Click;
            this.btnBottom.Click += btnBottom_Click;
            this.btnDown.Click += btnDown_Click;
            this.btnTop.Click += btnTop_Click;
            this.btnUp.Click += btnUp_Click;
            this.LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
            // Called once by hand so the labels match the skin active at creation; the event only
            // fires on later changes. The handler ignores both arguments, so nulls are fine.
            this.LookAndFeel_StyleChanged(null,null);
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            // Any skin whose name ends in "Dark" gets white labels; every other skin gets dark
            // gray.
            if(this.LookAndFeel.ActiveSkinName.EndsWith("Dark"))
            {
                this.labelControl1.Appearance.ForeColor = Color.White;
                this.labelControl2.Appearance.ForeColor = Color.White;
            }
            else
            {
                this.labelControl1.Appearance.ForeColor = ColorTranslator.FromHtml("#333333");
                this.labelControl2.Appearance.ForeColor = ColorTranslator.FromHtml("#333333");
            }
        }

        private void AddSymbolForm_Load(object sender, EventArgs e)
        {
            // Available names are added in cache order, and the first is selected so the right
            // arrow works at once.
            symbolRts = ISyvalixSymbolCache.GetSymbolRt();
            if (symbolRts !=null && symbolRts.Count > 0)
            {
                foreach (SyvalixSymbol symbol in symbolRts)
                {
                    this.lbSymbol.Items.Add(symbol.ShortName);
                }
                this.lbSymbol.SelectedIndex = 0;
            }

            // Save is disabled while the saved selection loads, so the user cannot save before it
            // arrives.
            setUIStatus(false);
            ThreadPoolHelper.QueueUserWorkItem((o) =>
            {
                try
                {
                    // Runs on a pool thread; settings are keyed by the current user name.
                    List<SyvalixRatepanelCcySet> symbols = ISyvalixRatepanelCcySetBLLService.SelectSyvalixRatepanelCcySet(LocalEnv.UserInfo.UserName);
                    if (symbols.Count > 0)
                    {
                        //判断是否在全部symbol里  因为从服务器取得的symbol可能在数据新增的时候被删除了，本地数据库却存在该symbol的数据。
                        List<string> ls = new List<string>();
                        foreach (SyvalixRatepanelCcySet symbol in symbols)
                        {
                            // A saved name is kept only if it matches a cached ShortName; the
                            // saved order is kept.
                            if (symbolRts.Select((obj) => obj.ShortName).ToList().Contains(symbol.Symbol))
                                ls.Add(symbol.Symbol);
                        }
                        // setComboxData marshals to the UI thread, since list controls must not be
                        // touched from this thread.
                        setComboxData(lbSelect, ls);
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged; the lists stay as Load left them.
                    LogHelper.Error(ex.Message);
                }
                finally
                {
                    // In finally, so Save is enabled again even when loading fails.
                    setUIStatus(true);
                }
            });
        }

        /// <summary>
        /// Runs on the UI thread via Invoke. It replaces the items of cbe, handing the replaced ones
        /// back to lbSymbol, and takes each new one out of lbSymbol, so a symbol sits in only one list.
        /// </summary>
        private void setComboxData(ListBoxControl cbe, List<string> data)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ListBoxControl, List<string>>(setComboxData), cbe, data);
            }
            else
            {
                foreach (string s in cbe.Items)
                    this.lbSymbol.Items.Add(s);
                cbe.Items.Clear();
                foreach(string s in data)
                {
                    cbe.Items.Add(s);
                    this.lbSymbol.Items.Remove(s);
                }
            }
        }
        private void setUIStatus(bool status)
        {
            // Called from the pool thread in Load, so it re-enters itself through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(setUIStatus), status);
            }
            else
            {
                this.btnSave.Enabled = status;
                if (status)
                    this.Cursor = Cursors.Default;
                else
                    this.Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// 获取打包数据
        /// </summary>
        /// <returns></returns>
        private List<SyvalixRatepanelCcySet> getData()
        {
            // One record per selected name, in list order. Theorder is the zero-based position as
            // text, so the third item gets "2". TradingStyle is always "F", and Updatetime is
            // local time as 14 digits.
            List<SyvalixRatepanelCcySet> rlist = new List<SyvalixRatepanelCcySet>();
            int i = 0;
            foreach (string str in this.lbSelect.Items)
            {
                SyvalixRatepanelCcySet ccy = new SyvalixRatepanelCcySet();
                ccy.Account = LocalEnv.UserInfo.UserName;
                ccy.Symbol = str;
                ccy.Theorder = i.ToString();
                ccy.TradingStyle = "F";
                ccy.Updatetime = DateTime.Now.ToString("yyyyMMddHHmmss");
                i++;
                rlist.Add(ccy);
            }
            return rlist;
        }

        /// <summary>
        /// Raised only after a successful save, with one Symbol per saved record in the same order
        /// and IsBrwaConfig set.
        /// </summary>
        public event System.Action<List<Symbol>> SendData;

        /// <summary>
        /// 保存更新用户设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                List<SyvalixRatepanelCcySet> rlist = getData();
                // Exactly eight is allowed. Nine or more shows a warning and returns without
                // saving, and the form stays open.
                if (rlist.Count > maxValue)
                {
                    MsgBox.WarnMsgBox("Waning", new string[2] { "Display symbols cann't more than eight!", "展示报价的产品不能超过8个!" }, MessageBoxButtons.OK);
                    return;
                }

                // Stored before the event is raised. If this throws, the catch logs it, no event
                // fires and the form stays open.
                ISyvalixRatepanelCcySetBLLService.update(LocalEnv.UserInfo.UserName, rlist);

                List<Symbol> rs = new List<Symbol>();
                foreach (SyvalixRatepanelCcySet set in rlist)
                {
                    rs.Add(new Symbol() { SymbolCode = set.Symbol, IsBrwaConfig = true });
                }
                if (SendData != null)
                    SendData(rs);
                this.Close();
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex.Message);
                LogHelper.Error(ex.StackTrace);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 判断右侧是否有重复选中
        /// </summary>
        /// <param name="str"></param>
        private bool checkSelect(string str)
        {
            // True when str is not yet in lbSelect; the compare is exact and case-sensitive.
            bool flag = true;
            foreach (string s in this.lbSelect.Items)
            {
                if (s == str)
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 右箭头 ->
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRight_Click(object sender, EventArgs e)
        {
            // Does nothing when no available item is selected.
            string sl = this.lbSymbol.SelectedValue as string;
            if (string.IsNullOrEmpty(sl)) return;
            // With eight names already selected, the click is silently ignored.
            if (this.lbSelect.Items.Count < maxValue)
            {
                if (checkSelect(sl))
                {
                    // Removed from the available list so a name never sits in both lists.
                    this.lbSymbol.Items.Remove(sl);
                    this.lbSelect.Items.Add(sl);
                }
            }
        }

        /// <summary>
        /// 左箭头 <-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            // The name goes to the end of the available list, not back to its old place.
            string sl = this.lbSelect.SelectedValue as string;
            if (!string.IsNullOrEmpty(sl))
            {
                this.lbSelect.Items.Remove(sl);
                this.lbSymbol.Items.Add(sl);
            }
        }

        /// <summary>
        /// 双向右箭头 ->>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDoubleRight_Click(object sender, EventArgs e)
        {
            // Moves every available name with no cap check, so more than eight can be selected;
            // Save then rejects it.
            foreach (string str in this.lbSymbol.Items)
            {
                this.lbSelect.Items.Add(str);
            }
            // Cleared after the loop, because changing Items while enumerating them would throw.
            this.lbSymbol.Items.Clear();
        }

        /// <summary>
        /// 双向左箭头 <<-
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDoubleLeft_Click(object sender, EventArgs e)
        {
            // Same pattern as the right-all move: copy everything first, then clear.
            foreach (string str in this.lbSelect.Items)
            {
                this.lbSymbol.Items.Add(str);
            }
            this.lbSelect.Items.Clear();
        }

        /// <summary>
        /// 上箭头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            string str = this.lbSelect.SelectedValue as string;
            // The check below rules out both the top item (0) and no selection (-1). For example,
            // index 2 is reinserted at 1 and the selection follows it.
            int index = this.lbSelect.SelectedIndex;
            if (index > 0)
            {
                this.lbSelect.Items.RemoveAt(index);
                this.lbSelect.Items.Insert(index - 1, str);
                this.lbSelect.SelectedIndex = index - 1;
            }
        }

        /// <summary>
        /// 下箭头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            string str = this.lbSelect.SelectedValue as string;
            // Example with three items: index 1 moves to 2, while index 2 stays put.
            int index = this.lbSelect.SelectedIndex;
            // The last item cannot move further down, and -1 means nothing is selected.
            if (index >= 0 && index + 1 < this.lbSelect.Items.Count)
            {
                this.lbSelect.Items.RemoveAt(index);
                this.lbSelect.Items.Insert(index + 1, str);
                this.lbSelect.SelectedIndex = index + 1;
            }
        }

        /// <summary>
        /// 上上箭头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTop_Click(object sender, EventArgs e)
        {
            string str = this.lbSelect.SelectedValue as string;
            int index = this.lbSelect.SelectedIndex;
            // Index 0 is already first, and -1 means nothing is selected.
            if (index > 0)
            {
                this.lbSelect.Items.RemoveAt(index);
                this.lbSelect.Items.Insert(0, str);
                this.lbSelect.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 下下箭头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            string str = this.lbSelect.SelectedValue as string;
            int index = this.lbSelect.SelectedIndex;
            // Only -1 is rejected; the last item is removed and appended again, so it stays last.
            if (index < 0) return;
            this.lbSelect.Items.RemoveAt(index);
            this.lbSelect.Items.Add(str);
            // Keeps the moved name selected at its new place.
            this.lbSelect.SelectedIndex = this.lbSelect.Items.Count - 1;
        }
    }
}
