// Stands in for the NavBox device's SOAP services of service mode, plain HTTP on 127.0.0.1 port
// 8007: NavBoxServiceHosting/SecurityInfoService (the device's clock and RSA public key, whether it
// is busy) and NavBoxServiceHosting/NavBox (the NavTracker operations that the troubleshooting model
// calls). Each takes the SOAP 1.1 envelope of a basicHttpBinding client and answers the operation
// that the body names from the device's data. The NavBox service takes a request only when its
// Credentials header decrypts with the device's key to the device's NavStick serial number (user),
// access code (password) and a time within five minutes of the device's clock.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace NavBoxStandIn;

public static class SoapService
{
    private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    private static readonly XNamespace Tempuri = "http://tempuri.org/";
    private static readonly XNamespace Hosting = "http://NavBoxServiceHosting";
    private static readonly XNamespace Security = "http://NavBoxServiceHosting/Security";
    private static readonly XNamespace HostingContracts = "http://schemas.datacontract.org/2004/07/NavBoxServiceHosting";
    private static readonly XNamespace NavService = "http://schemas.datacontract.org/2004/07/NavService";
    private static readonly XNamespace OfflineTransport = "http://schemas.datacontract.org/2004/07/NavTracker.OfflineTransport";
    private static readonly TimeSpan ClockTolerance = TimeSpan.FromMinutes(5);

    /// <summary>
    /// The scalar members of the vessel contracts, by contract: Vessel, VesselDetail, VesselDetailOffline.
    /// </summary>
    private static readonly string[] VesselMembers = { "CustomerID", "ID", "IMONo", "MMSINo", "Name", "Status" };
    private static readonly string[] VesselDetailMembers =
    {
        "CanApproveSSA", "CanEditOpArea", "CanEditSSA", "CanHavePAYS", "CanHavePaperCharts", "ENCDatabase", "HasNtmOnNavstick",
        "IsAllowManualNavBoxUpdate", "LicensingByRoute", "OperationalArea", "PreferPAYS",
    };
    private static readonly string[] VesselDetailOfflineMembers = { "IsNotUsingOperationalArea", "IsOperationalAreaDraft" };

    public static void Map(WebApplication app, NavBoxDevice device)
    {
        app.MapPost("/NavBoxServiceHosting/SecurityInfoService", async (HttpRequest request) =>
        {
            var (_, operation) = await Read(request);
            return operation.Name.LocalName switch
            {
                "GetServerInfo" => Reply(Tempuri + "GetServerInfoResponse", new XElement(Tempuri + "GetServerInfoResult",
                    new XElement(HostingContracts + "DateTime", DateTime.UtcNow),
                    new XElement(HostingContracts + "XmlKey", device.SecurityKey.ToXmlString(false)))),
                "CheckConnection" => Reply(Tempuri + "CheckConnectionResponse", new XElement(Tempuri + "isBusy", (bool)device.Get("busy"))),
                var other => Fault("The security info service has no operation " + other),
            };
        });

        app.MapPost("/NavBoxServiceHosting/NavBox", async (HttpRequest request) =>
        {
            var (header, operation) = await Read(request);
            if (!IsAuthorized(device, header?.Element(Security + "Credentials")?.Value))
            {
                return Fault("Access denied");
            }
            var name = operation.Name.LocalName;
            switch (name)
            {
                case "NavTrackerCheckEnabled":
                    return Succeeded(name, new XElement(Hosting + "isEnabled", (bool)device.Get("enabled")));
                case "NavTrackerGetMode":
                    var mode = device.GetMode();
                    return Succeeded(name, new XElement(Hosting + "mode", (string)mode["mode"]), new XElement(Hosting + "dateset", (string)mode["update_date"]));
                case "NavTrackerGetVesselDetails":
                    var vessel = device.Get("vessel").AsObject();
                    return Succeeded(name, new XElement(Hosting + "v",
                        Members(vessel, NavService, VesselMembers),
                        Members(vessel, NavService, VesselDetailMembers),
                        new XElement(NavService + "Track", vessel["Track"].AsArray().Select(point =>
                            new XElement(NavService + "TrackPoint", Members(point.AsObject(), NavService, point.AsObject().Select(p => p.Key))))),
                        Members(vessel, OfflineTransport, VesselDetailOfflineMembers)));
                case "NavTrackerGetChartCatalog":
                    var catalogue = device.GetProductCatalog(operation.Element(Hosting + "calalogueName")?.Value ?? string.Empty);
                    // The catalogue's version is its first four bytes.
                    return Succeeded(name, Bytes(Hosting + "catalogueData", catalogue), Bytes(Hosting + "versionData", catalogue?.Take(4).ToArray()));
                case "NavTrackerGetPaperPortfolio":
                    var portfolio = device.GetPaperPortfolio();
                    return Succeeded(name,
                        new XElement(Hosting + "paperPortfolio", portfolio["paper_portfolio"].AsArray().Select(item =>
                            new XElement(NavService + "EditedPaperPortfolioItem", Members(item.AsObject(), NavService, item.AsObject().Select(p => p.Key))))),
                        new XElement(Hosting + "isPaperPortfolioDraft", (bool)portfolio["is_paper_portfolio_draft"]));
                default:
                    return Fault("The NavBox service stand-in has no operation " + name);
            }
        });
    }

    private static bool IsAuthorized(NavBoxDevice device, string credentials)
    {
        try
        {
            var parts = Encoding.UTF8.GetString(device.SecurityKey.Decrypt(Convert.FromBase64String(credentials), RSAEncryptionPadding.OaepSHA1)).Split("#u3g@");
            return parts.Length == 3 && parts[0] == (string)device.Get("usbSerialNumber") && parts[1] == (string)device.Get("accessCode")
                && (DateTime.Parse(parts[2]).ToUniversalTime() - DateTime.UtcNow).Duration() < ClockTolerance;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private static async Task<(XElement Header, XElement Operation)> Read(HttpRequest request)
    {
        var envelope = await XDocument.LoadAsync(request.Body, LoadOptions.None, request.HttpContext.RequestAborted);
        return (envelope.Root.Element(Soap + "Header"), envelope.Root.Element(Soap + "Body").Elements().First());
    }

    /// <summary>
    /// The members of a data contract in the order DataContractSerializer reads them (ordinal by
    /// name), those that the data has; nested objects and arrays are left out.
    /// </summary>
    private static IEnumerable<XElement> Members(JsonObject data, XNamespace contract, IEnumerable<string> names)
    {
        return names.Where(n => data[n] is JsonValue).OrderBy(n => n, StringComparer.Ordinal).Select(n => new XElement(contract + n, data[n].ToString()));
    }

    private static XElement Bytes(XName name, byte[] data)
    {
        return data == null ? new XElement(name, new XAttribute(Xsi + "nil", true)) : new XElement(name, Convert.ToBase64String(data));
    }

    private static IResult Succeeded(string operation, params object[] content)
    {
        return Reply(Hosting + (operation + "Response"), new XElement(Hosting + (operation + "Result"), "Succeeded"), content);
    }

    private static IResult Reply(XName response, params object[] content)
    {
        return Envelope(StatusCodes.Status200OK, new XElement(response, content));
    }

    private static IResult Fault(string reason)
    {
        return Envelope(StatusCodes.Status500InternalServerError,
            new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", reason)));
    }

    private static IResult Envelope(int statusCode, XElement body)
    {
        var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XAttribute(XNamespace.Xmlns + "i", Xsi),
            new XElement(Soap + "Body", body));
        return Results.Text(envelope.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8", Encoding.UTF8, statusCode);
    }
}
