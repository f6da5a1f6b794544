// The start of the upload service stand-in: dotnet run --project stubs/WCFMobileService [-- --port 8443]
using System;
using Microsoft.Extensions.Hosting;
using WCFMobileService;

var port = args.Length == 2 && args[0] == "--port" && int.TryParse(args[1], out var given) ? given : 8443;
var app = new UploadService().Create(port);
app.Start();
Console.WriteLine($"listening on https://localhost:{port}");
app.WaitForShutdown();
