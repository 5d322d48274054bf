// Stand-in for the NavTracker back end: the plumbing every operation shares. Operation `Op` is at
// `api/Op`; GET for a Get* without a body, DELETE for Delete*, POST otherwise; a bearer token on all
// but the anonymous ones; 400 text, 401, 403 JSON string and 404 as the program's client expects.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace NavTrackerBackEnd;

/// <summary>An error answer: 400 plain text, 401, 403 with a quoted message, 404.</summary>
public sealed class Fail(int status, string message) : Exception(message)
{
    public int Status { get; } = status;
    public static Fail Bad(string message) => new(400, message);
    public static Fail NotFound(string what) => new(404, what + " not found");
    public static Fail Forbidden(string message) => new(403, message);
}

/// <summary>A file answer: raw bytes, with the file name in Content-Disposition when set.</summary>
public sealed record FileReply(byte[] Data, string ContentType = "application/octet-stream", string FileName = null);

/// <summary>One request as the operations see it: the signed-in user, the query and the body.</summary>
public sealed class Call(HttpContext http, Store db, JsonObject user, JsonNode body)
{
    public HttpContext Http { get; } = http;
    public Store Db { get; } = db;
    public JsonObject User { get; } = user;
    public JsonNode Body { get; } = body;
    public int UserId => (int)User["id"];
    public bool IsAdmin => (bool?)User["flags"]?["IsAdmin"] == true;

    public string Q(string name) => Http.Request.Query[name].FirstOrDefault();
    public string[] All(string name) => Http.Request.Query[name].ToArray();
    public int Int(string name) => IntN(name) ?? throw Fail.Bad($"Parameter '{name}' is required.");
    public int? IntN(string name) => Parse(name, s => int.Parse(s, CultureInfo.InvariantCulture));
    public bool? Bool(string name) => Parse(name, bool.Parse);
    public DateTime? Date(string name) => Parse(name, Store.ParseDate);
    public DateTime DateOr(string name, DateTime fallback) => Date(name) ?? fallback;
    public string Str(string name) => Q(name) ?? throw Fail.Bad($"Parameter '{name}' is required.");

    /// <summary>The body as a typed value (a record, a list, a scalar).</summary>
    public T BodyAs<T>() => Body == null ? default : Body.Deserialize<T>(Api.Json);

    T? Parse<T>(string name, Func<string, T> parse) where T : struct
    {
        var s = Q(name);
        if (string.IsNullOrEmpty(s)) return null;
        try { return parse(s); }
        catch (FormatException) { throw Fail.Bad($"Parameter '{name}' has a wrong value: {s}"); }
    }
}

public static class Api
{
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web)
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        Converters = { new JsonStringEnumConverter() },
    };

    /// <summary>Maps operation <paramref name="name"/>; <paramref name="body"/> marks one that has a body parameter.</summary>
    public static void Op(this WebApplication app, string name, Func<Call, object> handler, bool body = false, bool anonymous = false)
    {
        var verb = name.StartsWith("Delete") ? "DELETE" : name.StartsWith("Get") && !body ? "GET" : "POST";
        app.MapMethods("api/" + name, [verb], async (HttpContext http, Store db) =>
        {
            try
            {
                JsonNode bodyNode = null;
                if (http.Request.ContentLength is > 0 || http.Request.Headers.TransferEncoding.Count > 0)
                {
                    using var reader = new StreamReader(http.Request.Body);
                    var text = await reader.ReadToEndAsync();
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        try { bodyNode = JsonNode.Parse(text); }
                        catch (JsonException) { throw Fail.Bad("The body is not JSON."); }
                    }
                }
                var user = anonymous ? null : db.Authenticate(http.Request.Headers.Authorization.ToString());
                object result;
                lock (db) result = handler(new Call(http, db, user, bodyNode));
                await Write(http, result);
            }
            catch (Fail f)
            {
                http.Response.StatusCode = f.Status;
                if (f.Status == 403) await http.Response.WriteAsJsonAsync(f.Message, Json);
                else if (f.Status != 401) await http.Response.WriteAsync(f.Message);
            }
            catch (Exception e)
            {
                // No 5xx: the program's client retries those. A request the data does not fit is a bad request.
                http.RequestServices.GetRequiredService<ILogger<Store>>().LogWarning(e, "{Operation} failed", name);
                http.Response.StatusCode = 400;
                await http.Response.WriteAsync(e.Message);
            }
        });
    }

    static Task Write(HttpContext http, object result)
    {
        switch (result)
        {
            case null:
                http.Response.StatusCode = 204;
                return Task.CompletedTask;
            case FileReply file:
                http.Response.ContentType = file.ContentType;
                if (file.FileName != null)
                {
                    http.Response.Headers.ContentDisposition = new System.Net.Mime.ContentDisposition { FileName = file.FileName }.ToString();
                }
                return http.Response.Body.WriteAsync(file.Data).AsTask();
            default:
                return http.Response.WriteAsJsonAsync(result, result.GetType(), Json);
        }
    }
}
