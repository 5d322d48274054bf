// Stand-in for the NavTracker back end (the REST server of the program's online mode): builds the
// server, bound to 127.0.0.1, with every operation that the program calls and the files that outside
// servers publish for it (PortalData).
namespace NavTrackerBackEnd;

public static class BackEnd
{
    /// <summary>The server for <paramref name="args"/> (for example `--urls http://127.0.0.1:5080`,
    /// `--TokenLifetimeSeconds 3600`); port 0 takes a free port.</summary>
    public static WebApplication Build(params string[] args)
    {
        var builder = WebApplication.CreateSlimBuilder(args);
        builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.AddSingleton(new Store(Store.LoadSeed(), builder.Configuration.GetValue("TokenLifetimeSeconds", 3600)));
        var app = builder.Build();
        AccountOps.Map(app);
        FleetOps.Map(app);
        RouteOps.Map(app);
        ReportOps.Map(app);
        OrderOps.Map(app);
        NotificationOps.Map(app);
        WeatherOps.Map(app);
        ObjectOps.Map(app);
        PaperOps.Map(app);
        PortOps.Map(app);
        PortalData.Map(app);
        // The connection check that the program's proxy detection makes, through the proxy, before it logs in.
        app.MapGet("api/v1/diagnostic/check-connection", () => Results.Ok());
        return app;
    }
}
