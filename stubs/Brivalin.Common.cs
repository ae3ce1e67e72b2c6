// Stand-in for the client's common library: the signed-in user, the log, the object container
// (in place of Spring.NET, which no registry serves here) and the server result check.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Brivalin.Pingo.Utils.UI.Dialog;
using Galvefen.Foundation.Message;

namespace Brivalin.Common
{
    /// <summary>
    /// The session of the signed-in user; the sign-in stand-in gives the machine's user name.
    /// </summary>
    public static class LocalEnv
    {
        public static readonly UserInfo UserInfo = new UserInfo { UserName = Environment.UserName };
    }

    public class UserInfo
    {
        public string UserName { get; set; }
    }

    public static class LogHelper
    {
        public static void Error(string message)
        {
            Console.Error.WriteLine("ERROR " + message);
        }
    }

    /// <summary>
    /// Creates the objects that Objects.xml, beside the program, describes in Spring.NET's form:
    /// object id, type, singleton (true by default), and properties by ref or value.
    /// </summary>
    public static class SpringHelper
    {
        private static readonly Dictionary<string, object> singletons = new Dictionary<string, object>();
        private static XElement objects;

        public static T GetObject<T>(string id)
        {
            return (T)GetObject(id);
        }

        private static object GetObject(string id)
        {
            lock (singletons)
            {
                if (singletons.ContainsKey(id)) return singletons[id];
                if (objects == null) objects = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Objects.xml"));
                XElement definition = objects.Elements().FirstOrDefault(o => o.Name.LocalName == "object" && (string)o.Attribute("id") == id);
                if (definition == null) throw new ArgumentException("No object with id " + id);
                Type type = Type.GetType((string)definition.Attribute("type"), true);
                object created = Activator.CreateInstance(type);
                if ((string)definition.Attribute("singleton") != "false") singletons[id] = created;
                foreach (XElement property in definition.Elements().Where(p => p.Name.LocalName == "property"))
                {
                    PropertyInfo info = type.GetProperty((string)property.Attribute("name"));
                    string reference = (string)property.Attribute("ref");
                    object value = reference != null ? GetObject(reference) : Convert.ChangeType((string)property.Attribute("value"), info.PropertyType);
                    info.SetValue(created, value, null);
                }
                return created;
            }
        }
    }

    public static class WebServicesHelper
    {
        /// <summary>
        /// True when the header says success; on failure, with show, the header's error is shown.
        /// </summary>
        public static bool CheckResult(MsgHeader header, bool show)
        {
            if (header.Success) return true;
            if (show) MsgBox.WarnMsgBox("Error", new string[] { header.ErrorMessage, header.ErrorMessage }, MessageBoxButtons.OK);
            return false;
        }
    }
}

namespace Brivalin.Common.Core
{
    public delegate void Simple();

    public delegate void SimpleBool(bool status);
}
