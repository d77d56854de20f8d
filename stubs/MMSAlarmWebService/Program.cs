// Stand-in for the alarm web service (the maker's server, which can't be had) and for its
// category page: `mono MMSAlarmWebService.exe PORT DATAFILE` answers on PORT, routing by path, so
// the program's fixed addresses reach it through http_proxy=http://127.0.0.1:PORT. Its prefix takes
// any host name ("*"): Mono's HttpListener matches a proxied request's host against the prefix.
//
// Every answer is computed from the data file (USER, ALARM, MASTER and CATEGORY rows) and the
// call's arguments; AL_DATE is today less the row's DAYS_AGO days.
//  - GetLoginInfo(userID, userPW): COMPCODE, COMPNAME, COMPTAG, DEPTCODE, DEPTNAME of the USER
//    whose USERID and USERPW both match; no row otherwise.
//  - GetAlarmList(compCode, ..., dateGb, ...): the ALARM rows of compCode with DAYS_AGO <= dateGb
//    (0: today). A row's KIND picks its option pair: 1 category/categoryKey, 2 notice/noticeKey,
//    3 board/boardKey, 4 masterNotice/masterNoticeKey; the row is kept when the switch is "Y" and
//    the key's letter at position SUB (1-based) is "Y". compTag and user add nothing: user only
//    repeats the first two letters of categoryKey.
//  - GetMasterAlarmList(deptCode, masterNotice, dateGb): the MASTER rows of deptCode with
//    DAYS_AGO <= dateGb; none unless masterNotice is "Y".
//  - GET /MMS_ALARM/MMSAlarmCategory.aspx: the CATEGORY rows as XML.
using System;
using System.Data;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace MMSAlarmWebService
{
    public static class Program
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNs = "http://tempuri.org/";
        private static readonly string[] AlarmColumns = { "AL_GB", "AL_KEY_GB", "AL_KEY", "AL_KEY_SUB", "AL_KEY_REF", "AL_DATE", "AL_WRITER", "AL_TITLE", "AL_CONTENTS" };

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("MMSAlarmWebService stand-in on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering on port from dataFile; Stop() on the listener ends it.
        /// </summary>
        public static HttpListener Start(int port, string dataFile)
        {
            DataSet data = new DataSet();
            data.ReadXml(dataFile);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();

            Thread thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    Answer(context, data);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, DataSet data)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
                context.Response.ContentType = "text/xml; charset=utf-8";

                if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath.Equals("/MMS_ALARM/MMSAlarmCategory.aspx", StringComparison.OrdinalIgnoreCase))
                {
                    DataSet category = new DataSet("MMSAlarmCategory");
                    category.Tables.Add(data.Tables["CATEGORY"].Copy());
                    using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, settings))
                    {
                        category.WriteXml(writer);
                    }
                }
                else
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    XmlElement call = (XmlElement)request.GetElementsByTagName("Body", SoapNs)[0].FirstChild;
                    DataSet result = Call(call.LocalName, name => call[name, ServiceNs] == null ? "" : call[name, ServiceNs].InnerText, data);

                    using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, settings))
                    {
                        writer.WriteStartElement("soap", "Envelope", SoapNs);
                        writer.WriteStartElement("soap", "Body", SoapNs);
                        writer.WriteStartElement(call.LocalName + "Response", ServiceNs);
                        writer.WriteStartElement(call.LocalName + "Result", ServiceNs);
                        ((IXmlSerializable)result).WriteXml(writer);
                        writer.WriteEndDocument();
                    }
                }
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                Console.Error.WriteLine(ex);
            }
            context.Response.Close();
        }

        private static DataSet Call(string method, Func<string, string> arg, DataSet data)
        {
            DataTable table = new DataTable("Table");

            if (method == "GetLoginInfo")
            {
                string[] columns = { "COMPCODE", "COMPNAME", "COMPTAG", "DEPTCODE", "DEPTNAME" };
                foreach (string column in columns)
                {
                    table.Columns.Add(column);
                }
                foreach (DataRow user in data.Tables["USER"].Rows)
                {
                    if (user["USERID"].ToString() == arg("userID") && user["USERPW"].ToString() == arg("userPW"))
                    {
                        table.Rows.Add(Array.ConvertAll(columns, column => user[column]));
                    }
                }
            }
            else if (method == "GetAlarmList")
            {
                string[] switches = { arg("category"), arg("notice"), arg("board"), arg("masterNotice") };
                string[] keys = { arg("categoryKey"), arg("noticeKey"), arg("boardKey"), arg("masterNoticeKey") };
                AddAlarms(table, data.Tables["ALARM"], int.Parse(arg("dateGb")), row =>
                {
                    int kind = int.Parse(row["KIND"].ToString()) - 1;
                    int sub = int.Parse(row["SUB"].ToString()) - 1;
                    return row["COMPCODE"].ToString() == arg("compCode") && switches[kind] == "Y" && sub < keys[kind].Length && keys[kind][sub] == 'Y';
                });
            }
            else if (method == "GetMasterAlarmList")
            {
                AddAlarms(table, data.Tables["MASTER"], int.Parse(arg("dateGb")), row => arg("masterNotice") == "Y" && row["DEPTCODE"].ToString() == arg("deptCode"));
            }
            else
            {
                throw new NotSupportedException(method);
            }

            DataSet result = new DataSet();
            result.Tables.Add(table);
            return result;
        }

        /// <summary>
        /// Adds the alarm columns, then the rows of source dated within dateGb days that keep passes.
        /// </summary>
        private static void AddAlarms(DataTable table, DataTable source, int dateGb, Func<DataRow, bool> keep)
        {
            foreach (string column in AlarmColumns)
            {
                table.Columns.Add(column, column == "AL_DATE" ? typeof(DateTime) : typeof(string));
            }
            foreach (DataRow row in source.Rows)
            {
                int daysAgo = int.Parse(row["DAYS_AGO"].ToString());
                if (daysAgo <= dateGb && keep(row))
                {
                    table.Rows.Add(Array.ConvertAll(AlarmColumns, column => column == "AL_DATE" ? DateTime.Today.AddDays(-daysAgo) : row[column]));
                }
            }
        }
    }
}
