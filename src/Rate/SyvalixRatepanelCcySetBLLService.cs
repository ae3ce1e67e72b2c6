/*
 * Reads and writes one user's saved rate-panel currency rows through the injected DAL service,
 * with every query limited to a single Account value. Reads are sorted by Theorder and never
 * return null, while writes report failures by logging and rethrowing.
 */
using Brivalin.Common;
using Galvefen.DAL.Interface.RN;
using Galvefen.Foundation.Condition;
using Galvefen.Foundation.Message;
using Galvefen.Model.RN;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivalin.RN.Plugin.RatePanel.Rate
{
    public class SyvalixRatepanelCcySetBLLService : ISyvalixRatepanelCcySetBLLService
    {
        public ISyvalixRatepanelCcySetDALServer ISyvalixRatepanelCcySetDALServer { get; set; }
        public List<SyvalixRatepanelCcySet> SelectSyvalixRatepanelCcySet(string account)
        {
            List<SyvalixRatepanelCcySet> ls = null;
            try
            {
                Condition condition = new Condition();
                condition.TableName = "SyvalixRatepanelCcySet";

                condition.AndCondition(new ConditionInfo("Account", account, ConditionOperator.Equal, false));
                Galvefen.Foundation.Utils.Condition.OrderInfo orderInfo = new Galvefen.Foundation.Utils.Condition.OrderInfo();
                // Ascending Theorder sets the order in which the rate panel later creates its
                // tiles.
                orderInfo.FieldName = "Theorder";
                orderInfo.OrderType = Galvefen.Foundation.Utils.Condition.OrderType.Asc;
                condition.OrderInfos.Add(orderInfo);
                GalvefenMsg<List<SyvalixRatepanelCcySet>> result = ISyvalixRatepanelCcySetDALServer.Select(condition);
                // A header that fails CheckResult leaves ls null, so the caller gets an empty
                // list, just as after an exception.
                if (WebServicesHelper.CheckResult(result.Header, true))
                {
                    ls = result.Body;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex.Message);
            }
            // A null body on success also becomes an empty list, so callers can iterate the result
            // without a null check.
            return ls == null ? new List<SyvalixRatepanelCcySet>() : ls;
        }

        /// <summary>
        /// Writes the given rows as a batch update limited to the account. A failed result check or
        /// an exception is logged and thrown to the caller.
        /// </summary>
        public void update(string account, List<SyvalixRatepanelCcySet> rateTale)
        {
            try
            {

                Condition condition = new Condition();
                condition.TableName = "SyvalixRatepanelCcySet";
                condition.AndCondition(new ConditionInfo("Account", account, ConditionOperator.Equal, false));
                GalvefenMsg<List<SyvalixRatepanelCcySet>> result = ISyvalixRatepanelCcySetDALServer.UpdateBatch(rateTale, condition);
                // The header's ErrorMessage becomes the text of the exception that the catch below
                // logs and rethrows.
                if (!WebServicesHelper.CheckResult(result.Header, true))
                    throw new Exception(result.Header.ErrorMessage);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex.Message);
                throw;
            }

        }
    }
}
