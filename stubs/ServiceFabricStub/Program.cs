// Stand-in for the platform's REST record service: `dotnet run --project stubs/ServiceFabricStub -- --urls http://127.0.0.1:5080`
// (the Bearer token it expects is RecordService.DefaultToken, or --Token value).
ServiceFabricStub.RecordService.Build(args).Run();
