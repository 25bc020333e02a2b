// Stand-in for the Lanrobex web server (ASP.NET Core minimal API): the endpoints the app calls, speaking what its
// WebServiceBase sends and reads (Newtonsoft JSON, the APIKey header, a bearer token: 401 when it is missing or
// unknown, 400 with an ErrorDto for a refusal, or the result DTO with Succeeded false where the app reads one).
// Sign-in is plain (register, then log in with those credentials);
// billing answers unpaid: no subscription is ever active.
using Lanrobex.Application.Responses;
using Newtonsoft.Json;

namespace Lanrobex.Stubs.Server;

public static class LanrobexServer
{
    // Calls that need no signed-in user
    private static readonly string[] AnonymousPaths =
    {
        "/v1/ServiceStatus/", "/v1/Identity/Login", "/v1/Identity/Register", "/v1/Identity/SendEmailValidationLink",
        "/v1/Identity/ValidateEmail", "/v1/Identity/SendPasswordResetLink", "/v1/Identity/ResetPassword",
    };

    public static WebApplication Create(string[] args, ServerStore store = null, ServerSettings settings = null)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.ClearProviders();
        builder.Services.AddSingleton(store ?? new ServerStore());
        builder.Services.AddSingleton(settings ?? builder.Configuration.Get<ServerSettings>() ?? new ServerSettings());
        var app = builder.Build();

        app.Use(async (http, next) =>
        {
            string path = http.Request.Path.Value ?? "";
            bool anonymous = AnonymousPaths.Any(o => path.StartsWith(o, StringComparison.OrdinalIgnoreCase));
            if (!anonymous)
            {
                var serverStore = http.RequestServices.GetRequiredService<ServerStore>();
                string authorization = http.Request.Headers.Authorization.ToString();
                string token = authorization.StartsWith("Bearer ") ? authorization["Bearer ".Length..] : null;
                if (string.IsNullOrEmpty(http.Request.Headers["APIKey"]) || token == null || !serverStore.Tokens.TryGetValue(token, out Guid userId) || serverStore.FindUser(userId) == null)
                {
                    http.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                http.Items["user"] = serverStore.FindUser(userId);
                http.Items["token"] = token;
            }
            await next();
        });

        IdentityEndpoints.Map(app);
        AccountEndpoints.Map(app);
        SyncEndpoints.Map(app);
        MembershipEndpoints.Map(app);
        OrganisationDataEndpoints.Map(app);
        ReservationEndpoints.Map(app);
        ClosureEndpoints.Map(app);
        return app;
    }

    public static StoredUser User(this HttpContext http) => (StoredUser)http.Items["user"];

    /// <summary>The organisation the token works in: its user's, or for an Administrator who chose a trainer, that trainer's.</summary>
    public static Guid OrganisationId(this HttpContext http) => http.Items["token"] is string token && http.Store().ActingAs.TryGetValue(token, out Guid trainerId)
        && http.Store().FindUser(trainerId) is StoredUser trainer ? trainer.User.OrganisationId : http.User().User.OrganisationId;

    /// <summary>An Administrator's token acts as the trainer a call names (the account path, the sync and push requests' UserId).</summary>
    public static void ActAs(this HttpContext http, Guid userId)
    {
        if (http.User().Role == Lanrobex.Domain.Enum.RoleEnum.Administrator && http.Store().FindUser(userId) is { Role: not Lanrobex.Domain.Enum.RoleEnum.Client })
            http.Store().ActingAs[(string)http.Items["token"]] = userId;
    }

    public static ServerStore Store(this HttpContext http) => http.RequestServices.GetRequiredService<ServerStore>();

    public static ServerSettings Settings(this HttpContext http) => http.RequestServices.GetRequiredService<ServerSettings>();

    /// <summary>This server's own address, as the app reached it.</summary>
    public static string BaseUrl(this HttpContext http) => $"{http.Request.Scheme}://{http.Request.Host}";

    public static async Task<T> ReadAsync<T>(this HttpContext http)
    {
        using var reader = new StreamReader(http.Request.Body);
        return JsonConvert.DeserializeObject<T>(await reader.ReadToEndAsync());
    }

    public static IResult Json(object value) => Results.Text(JsonConvert.SerializeObject(value), "application/json");

    /// <summary>A refusal, as the server words it (400 with an ErrorDto).</summary>
    public static IResult Refuse(string message) => Results.Text(JsonConvert.SerializeObject(new ErrorDto { Message = message, Details = new() }), "application/json", statusCode: StatusCodes.Status400BadRequest);

    public static IResult Ok() => Json(ResultDto.Success());
}
