// Stand-in for the readings upload service, the server behind IWCFMobile (WCF, SOAP 1.1 over
// HTTPS): it answers the four operations, keeps what it receives in memory and prints a line per
// call with every value received.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace WCFMobileService
{
    public class UploadService
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string tempuri = "http://tempuri.org/";

        public record Session(Dictionary<string, string> Values, ConcurrentDictionary<Guid, Dictionary<string, string>> Readings);

        /// <summary>
        /// Each received session by its GUID, with its readings by theirs; values as received.
        /// </summary>
        public ConcurrentDictionary<Guid, Session> Sessions { get; } = new ConcurrentDictionary<Guid, Session>();

        /// <summary>
        /// Serves SOAP on https://localhost:PORT with the certificate shipped beside it.
        /// </summary>
        public WebApplication Create(int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            var certificate = X509Certificate2.CreateFromPemFile(Path.Combine(AppContext.BaseDirectory, "localhost.pem"), Path.Combine(AppContext.BaseDirectory, "localhost.key"));
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.ListenLocalhost(port, listen => listen.UseHttps(certificate)));
            var app = builder.Build();
            app.Run(async context =>
            {
                var document = await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, context.RequestAborted);
                var call = document.Root.Element(soap + "Body").Elements().First();
                var operation = call.Name.LocalName;
                var result = Receive(operation, call.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value));
                context.Response.ContentType = "text/xml; charset=utf-8";
                await context.Response.WriteAsync($"<s:Envelope xmlns:s=\"{soap}\"><s:Body><{operation}Response xmlns=\"{tempuri}\"><{operation}Result>{(result ? "true" : "false")}</{operation}Result></{operation}Response></s:Body></s:Envelope>");
            });
            return app;
        }

        /// <summary>
        /// Stores a session, or a reading under its session: false for a reading whose session
        /// has not been received.
        /// </summary>
        public virtual bool Receive(string operation, Dictionary<string, string> values)
        {
            Console.WriteLine(operation + " " + string.Join(" ", values.Select(v => $"{v.Key}={v.Value}")));
            var sessionGuid = Guid.Parse(values["sessionGUID"]);
            if (operation == "UploadSession")
            {
                Sessions[sessionGuid] = new Session(values, new ConcurrentDictionary<Guid, Dictionary<string, string>>());
                return true;
            }
            if (!Sessions.TryGetValue(sessionGuid, out var session))
                return false;
            session.Readings[Guid.Parse(values["readingGUID"])] = values;
            return true;
        }
    }
}
