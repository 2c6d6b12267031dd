// Stand-in for the PowerHawk units (devices): the unit's own web pages, HTTP on port 80 of the
// unit's address. GET / answers a page built from the unit's state at that moment (its tags
// and its circuits, as TCP 23 sets them); any other path is 404.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace PowerHawkUnit
{
    public class WebServer
    {
        private readonly Unit unit;
        private readonly HttpListener listener = new HttpListener();

        public WebServer(Unit unit)
        {
            this.unit = unit;
            listener.Prefixes.Add("http://" + unit.Ip + ":80/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    bool found = context.Request.Url.AbsolutePath == "/";
                    byte[] content = Encoding.UTF8.GetBytes(found ? Page() : "<html><body><h1>404 Not Found</h1></body></html>");
                    context.Response.StatusCode = found ? 200 : 404;
                    context.Response.ContentType = "text/html; charset=utf-8";
                    context.Response.ContentLength64 = content.Length;
                    context.Response.OutputStream.Write(content, 0, content.Length);
                    context.Response.Close();
                    Program.Log("HTTP " + context.Request.RemoteEndPoint + " -> " + unit.Ip + ":80 " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " => " + (found ? 200 : 404));
                }
                catch (Exception e)
                {
                    Program.Log("HTTP " + unit.Ip + ":80 error: " + e.Message);
                }
            }
        }

        /// <summary>The unit's page: its identity tags and its circuits.</summary>
        private string Page()
        {
            StringBuilder html = new StringBuilder();
            lock (unit)
            {
                string model = unit.Tags.ContainsKey("ModelNum") ? unit.Tags["ModelNum"] : unit.Discovery;
                html.AppendFormat("<html><head><title>PowerHawk {0}</title></head><body><h1>PowerHawk {0}</h1><table>", WebUtility.HtmlEncode(model));
                foreach (string tag in new[] { "UnitSerial", "MAC_Address", "Firmware", "Build", "Read_Prog_Switch" })
                    if (unit.Tags.ContainsKey(tag))
                        html.AppendFormat("<tr><th>{0}</th><td>{1}</td></tr>", tag, WebUtility.HtmlEncode(unit.Tags[tag]));
                html.Append("</table><h2>Meters</h2><table><tr><th>Meter</th><th>Name</th><th>Enabled</th></tr>");
                for (int i = 0; i < unit.Circuits.Count; i++)
                    html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", i + 1,
                        WebUtility.HtmlEncode(unit.Circuits[i]["Name"]), unit.Circuits[i]["Enabled"] == "1" ? "yes" : "no");
            }
            html.Append("</table></body></html>");
            return html.ToString();
        }
    }
}
