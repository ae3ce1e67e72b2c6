// Stand-in for the server library: query conditions, result messages, the pair-list model and
// the data service's interface.
using System.Collections.Generic;
using Galvefen.Foundation.Message;
using Galvefen.Model.RN;

namespace Galvefen.Foundation.Utils
{
    public static class ThreadPoolHelper
    {
        public static bool QueueUserWorkItem(System.Threading.WaitCallback callback)
        {
            return System.Threading.ThreadPool.QueueUserWorkItem(callback);
        }
    }
}

namespace Galvefen.Foundation.Utils.Condition
{
    public enum OrderType
    {
        Asc,
        Desc
    }

    public class OrderInfo
    {
        public string FieldName { get; set; }
        public OrderType OrderType { get; set; }
    }
}

namespace Galvefen.Foundation.Condition
{
    public enum ConditionOperator
    {
        Equal
    }

    /// <summary>
    /// One test of a field's value.
    /// </summary>
    public class ConditionInfo
    {
        /// <summary>
        /// The operator (Equal is the only one) and the last argument are kept for the callers'
        /// signature; this stand-in does not use them.
        /// </summary>
        public ConditionInfo(string field, object value, ConditionOperator op, bool unused)
        {
            Field = field;
            Value = value;
        }

        public string Field { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>
    /// A query on one table: conditions that all hold, then the order of the rows.
    /// </summary>
    public class Condition
    {
        public Condition()
        {
            ConditionInfos = new List<ConditionInfo>();
            OrderInfos = new List<Galvefen.Foundation.Utils.Condition.OrderInfo>();
        }

        public string TableName { get; set; }
        public List<ConditionInfo> ConditionInfos { get; private set; }
        public List<Galvefen.Foundation.Utils.Condition.OrderInfo> OrderInfos { get; private set; }

        public void AndCondition(ConditionInfo info)
        {
            ConditionInfos.Add(info);
        }
    }
}

namespace Galvefen.Foundation.Message
{
    /// <summary>
    /// Says success, or failure with its error.
    /// </summary>
    public class MsgHeader
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class GalvefenMsg<T>
    {
        public MsgHeader Header { get; set; }
        public T Body { get; set; }
    }
}

namespace Galvefen.Model.RN
{
    /// <summary>
    /// One saved pair of an account's rate panel.
    /// </summary>
    public class SyvalixRatepanelCcySet
    {
        public string Account { get; set; }
        public string Symbol { get; set; }
        public string Theorder { get; set; }
        public string TradingStyle { get; set; }
        public string Updatetime { get; set; }
    }
}

namespace Galvefen.Model.RN.MO.Message
{
    public class MarketDataSnapshotFullRefresh
    {
    }

    public class NewOrderSingle
    {
    }
}

namespace Galvefen.DAL.Interface.RN
{
    /// <summary>
    /// The server's data service for the SyvalixRatepanelCcySet table.
    /// </summary>
    public interface ISyvalixRatepanelCcySetDALServer
    {
        GalvefenMsg<List<SyvalixRatepanelCcySet>> Select(Galvefen.Foundation.Condition.Condition condition);
        GalvefenMsg<List<SyvalixRatepanelCcySet>> UpdateBatch(List<SyvalixRatepanelCcySet> rows, Galvefen.Foundation.Condition.Condition condition);
    }
}
