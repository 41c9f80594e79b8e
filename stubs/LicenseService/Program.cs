// Stand-in for the Quavilor licence service, which is not available here. It listens on
// http://127.0.0.1:<port>/ (default 5087) and answers every validation, version report and
// download with a refusal and its reason. It stores nothing and accepts nothing.
using System;
using System.Net;
using System.Text;

namespace LicenseService
{
    static class Program
    {
        static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 5087;
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Usługa licencyjna (zastępstwo) na http://127.0.0.1:{port}/ - każde żądanie jest odrzucane");
            while (true)
            {
                var context = listener.GetContext();
                var action = context.Request.Url.AbsolutePath.Trim('/');
                string reason;
                if (action == "validation")
                {
                    reason = "Licencja nie została potwierdzona przez usługę licencyjną";
                }
                else if (action == "versions")
                {
                    reason = "Usługa licencyjna nie przyjmuje raportu wersji";
                }
                else
                {
                    reason = "Usługa licencyjna nie udostępnia dystrybucji";
                }
                Console.WriteLine($"{context.Request.HttpMethod} /{action}: odmowa");
                var body = Encoding.UTF8.GetBytes("{\"Accepted\":false,\"Reason\":\"" + reason + "\"}");
                context.Response.StatusCode = action == "validation" || action == "versions" ? 200 : 403;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
