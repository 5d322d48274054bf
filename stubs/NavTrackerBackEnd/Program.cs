// Stand-in for the NavTracker back end: starts the server.
// dotnet run --project stubs/NavTrackerBackEnd -- --urls http://127.0.0.1:5080
NavTrackerBackEnd.BackEnd.Build(args).Run();
