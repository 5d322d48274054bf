// Stands in for the NavBox device on board: its REST service for NavTracker, HTTPS on 127.0.0.1
// port 8010, answering the operations that the program's NavBoxRestApiTransport calls through the
// NavBoxApi client, at the paths that client sends (api/{Group}/{Operation}). Auth and Common answer
// anyone; NavTracker and NavStation want a Bearer token from api/Auth/GetToken. Its SOAP services of
// service mode listen on plain HTTP, port 8007 (SoapService.cs).
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;

namespace NavBoxStandIn;

public static class Program
{
    /// <summary>
    /// Where make-certificate.sh puts the certificate (trusted by this machine) and its key.
    /// </summary>
    private const string CertificatePath = "/usr/local/share/ca-certificates/navbox-standin.crt";
    private const string KeyPath = "/etc/ssl/private/navbox-standin.key";

    public static void Main(string[] args)
    {
        Create(args, new NavBoxDevice()).Run();
    }

    /// <summary>
    /// Builds the stand-in for the device; the settings Port, SoapPort, Certificate:Path and
    /// Certificate:KeyPath change the ports (8010, 8007) and the certificate files.
    /// </summary>
    public static WebApplication Create(string[] args, NavBoxDevice device)
    {
        var builder = WebApplication.CreateBuilder(args);
        var certificate = X509Certificate2.CreateFromPemFile(builder.Configuration["Certificate:Path"] ?? CertificatePath, builder.Configuration["Certificate:KeyPath"] ?? KeyPath);
        int port = builder.Configuration.GetValue("Port", 8010);
        int soapPort = builder.Configuration.GetValue("SoapPort", 8007);
        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            kestrel.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(certificate));
            kestrel.Listen(IPAddress.Loopback, soapPort);
        });
        var app = builder.Build();

        app.Use(async (context, next) =>
        {
            var path = context.Request.Path;
            if (!path.StartsWithSegments("/api/Common") && !path.StartsWithSegments("/api/Auth") && !path.StartsWithSegments("/NavBoxServiceHosting") && !device.IsAuthorized(context.Request.Headers.Authorization))
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            await next();
        });

        app.MapPost("/api/Auth/GetToken", ([FromBody] JsonObject request) => device.IssueToken(request) is JsonObject token ? Json(token) : Results.Unauthorized());

        var common = app.MapGroup("/api/Common");
        common.MapGet("CheckConnection", () => Results.Ok());
        common.MapGet("IsBusy", () => Json(device.Get("busy")));
        common.MapPost("Log", ([FromBody] JsonObject entry) =>
        {
            device.AddLogEntry(entry);
            return Results.Ok();
        });

        var navTracker = app.MapGroup("/api/NavTracker");
        navTracker.MapGet("CheckEnabled", () => Json(device.Get("enabled")));
        navTracker.MapGet("GetMode", () => Json(device.GetMode()));
        navTracker.MapGet("GetLastDataUpdateTimestamp", () => Json(device.Get("lastDataUpdate")));
        navTracker.MapGet("GetVesselDetails", () => Json(device.Get("vessel")));
        navTracker.MapGet("GetProductCatalog", (string calalogName) => File(device.GetProductCatalog(calalogName)));
        navTracker.MapPost("SetOperationalArea", (string quadString) => Json(device.SetOperationalArea(quadString)));
        navTracker.MapGet("GetRoutes", () => Json(device.Get("routes")));
        navTracker.MapPost("SaveRoute", ([FromBody] JsonObject route) => Json(device.SaveRoute(route)));
        navTracker.MapPost("ImportRoutes", (string fileName, [FromBody] byte[] data) => Json(device.ImportRoutes(fileName, data)));
        navTracker.MapDelete("DeleteRoute", (int routeId) => Json(device.DeleteRoute(routeId)));
        navTracker.MapGet("GetRoutesLicensingData", () => Json(device.Get("routesLicensingData")));
        navTracker.MapPost("SetRoutesLicensingData", ([FromBody] JsonObject licensingData) => Json(device.SetRoutesLicensingData(licensingData)));
        navTracker.MapGet("GetOrders", () => Json(device.Get("orders")));
        navTracker.MapPost("OrderChartLicensesForRoutes", ([FromBody] JsonObject request) => Json(device.OrderChartLicensesForRoutes(request)));
        navTracker.MapGet("GetPaperPortfolio", () => Json(device.GetPaperPortfolio()));
        navTracker.MapPost("SavePaperPortfolio", ([FromBody] JsonArray paperPortfolio) => Json(device.SavePaperPortfolio(paperPortfolio)));
        navTracker.MapGet("GetPaperCorrections", () => Json(device.GetPaperCorrections()));
        navTracker.MapGet("GetPaperProductCorrectionFiles", (string productId, string productType, DateTimeOffset editionDate, int nmYear, int nmNumber) =>
            Json(device.GetPaperProductCorrectionFiles(productId, productType, editionDate, nmYear, nmNumber)));
        navTracker.MapPost("SetPaperCorrectionState", (string productId, string productType, DateTimeOffset editionDate, int nmYear, int nmNumber, bool isApplied) =>
            Json(device.SetPaperCorrectionState(productId, productType, editionDate, nmYear, nmNumber, isApplied)));
        navTracker.MapGet("GetWeeklyNtmFile", (int year, int week) => File(device.GetFile("weeklyNtmFiles", $"{year}-{week}")));

        app.MapPost("/api/NavStation/SyncDatabase", () =>
        {
            device.RequestSync();
            return Json(null);
        });

        SoapService.Map(app, device);

        return app;
    }

    private static IResult Json(JsonNode node)
    {
        return Results.Content(node?.ToJsonString() ?? "null", "application/json");
    }

    private static IResult File(byte[] data)
    {
        return data == null ? Results.NotFound() : Results.Bytes(data, "application/octet-stream");
    }
}
