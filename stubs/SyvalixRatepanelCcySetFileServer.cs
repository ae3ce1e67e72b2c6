// Stand-in for the server's SyvalixRatepanelCcySet data service: keeps the table's rows in an XML
// file on this machine (a missing file is an empty table).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Galvefen.Foundation.Condition;
using Galvefen.Foundation.Message;
using Galvefen.Model.RN;

namespace Galvefen.DAL.Interface.RN
{
    public class SyvalixRatepanelCcySetFileServer : ISyvalixRatepanelCcySetDALServer
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<SyvalixRatepanelCcySet>));
        private readonly object sync = new object();

        /// <summary>
        /// The table's file, relative to the program's folder.
        /// </summary>
        public string StoreFile { get; set; }

        /// <summary>
        /// The rows whose fields equal the Equal conditions, in the order of the OrderInfos.
        /// </summary>
        public GalvefenMsg<List<SyvalixRatepanelCcySet>> Select(Condition condition)
        {
            return run(() =>
            {
                IEnumerable<SyvalixRatepanelCcySet> rows = read().Where(r => matches(r, condition));
                IOrderedEnumerable<SyvalixRatepanelCcySet> ordered = null;
                foreach (var order in condition.OrderInfos)
                {
                    Func<SyvalixRatepanelCcySet, string> key = r => field(r, order.FieldName);
                    bool asc = order.OrderType == Galvefen.Foundation.Utils.Condition.OrderType.Asc;
                    ordered = ordered == null
                        ? (asc ? rows.OrderBy(key, StringComparer.Ordinal) : rows.OrderByDescending(key, StringComparer.Ordinal))
                        : (asc ? ordered.ThenBy(key, StringComparer.Ordinal) : ordered.ThenByDescending(key, StringComparer.Ordinal));
                }
                return (ordered ?? rows).ToList();
            });
        }

        /// <summary>
        /// Replaces the rows that match the condition with the given rows and writes the file.
        /// </summary>
        public GalvefenMsg<List<SyvalixRatepanelCcySet>> UpdateBatch(List<SyvalixRatepanelCcySet> rows, Condition condition)
        {
            return run(() =>
            {
                List<SyvalixRatepanelCcySet> table = read().Where(r => !matches(r, condition)).Concat(rows).ToList();
                using (FileStream stream = File.Create(path()))
                {
                    serializer.Serialize(stream, table);
                }
                return rows;
            });
        }

        private GalvefenMsg<List<SyvalixRatepanelCcySet>> run(Func<List<SyvalixRatepanelCcySet>> work)
        {
            var msg = new GalvefenMsg<List<SyvalixRatepanelCcySet>> { Header = new MsgHeader() };
            try
            {
                lock (sync)
                {
                    msg.Body = work();
                }
                msg.Header.Success = true;
            }
            catch (Exception ex)
            {
                msg.Header.ErrorMessage = ex.Message;
            }
            return msg;
        }

        private string path()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StoreFile);
        }

        private List<SyvalixRatepanelCcySet> read()
        {
            if (!File.Exists(path())) return new List<SyvalixRatepanelCcySet>();
            using (FileStream stream = File.OpenRead(path()))
            {
                return (List<SyvalixRatepanelCcySet>)serializer.Deserialize(stream);
            }
        }

        private static bool matches(SyvalixRatepanelCcySet row, Condition condition)
        {
            return condition.ConditionInfos.All(c => field(row, c.Field) == Convert.ToString(c.Value));
        }

        private static string field(SyvalixRatepanelCcySet row, string name)
        {
            return (string)typeof(SyvalixRatepanelCcySet).GetProperty(name).GetValue(row, null);
        }
    }
}
