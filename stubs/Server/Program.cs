// Stand-in for the Lanrobex web server: starts it where --urls says (e.g. --urls http://127.0.0.1:5000).
await Lanrobex.Stubs.Server.LanrobexServer.Create(args).RunAsync();
