// Stand-in for the Lanrobex web server's sign-in: plain accounts (e-mail and password), bearer tokens it issues,
// e-mail validation and password reset links "sent" into its mailbox (and printed), the availability check and the
// server app configuration.
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Stubs.Server;

/// <summary>
/// Accounts live in the shared store keyed by e-mail, with the password held on the stored user.
/// Login and password reset both return a fresh store-issued token with an expiry thirty days
/// ahead. Registration creates a whole organisation through OrganisationSeed under the store's
/// gate, and it makes the user an administrator when the e-mail is in the configured
/// comma-separated list. Validation and reset links carry a random token; they are recorded in the
/// store's mailbox and printed to the console rather than mailed. The availability check compares
/// the build code with LastSupportedBuildNumber as ordinal strings.
/// </summary>
public static class IdentityEndpoints
{
    public static void Map(WebApplication app)
    {
        app.MapGet("/v1/ServiceStatus/CheckAvailability/{platform}/{buildCode}", (HttpContext http, string platform, string buildCode) =>
        {
            bool supported = string.CompareOrdinal(buildCode, http.Settings().LastSupportedBuildNumber) >= 0;
            return LanrobexServer.Json(new AllowConnexionDto
            {
                AllowConnectionCode = (supported ? AllowConnexionEnum.Available : AllowConnexionEnum.UpdateRequested).GetDbCode(),
                StoreUrlRediction = supported ? null : $"{http.BaseUrl()}/store/{platform}",
            });
        });

        app.MapGet("/v1/Configuration/GetServerAppConfiguration", (HttpContext http) => LanrobexServer.Json(ServerAppConfiguration(http)));

        app.MapPost("/v1/Identity/Register", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<RegisterRequest>();
            var store = http.Store();
            if (string.IsNullOrWhiteSpace(request.Email) || string.IsNullOrEmpty(request.Password))
                return LanrobexServer.Json(RegisterResultDto.Fail("The e-mail and the password are required."));
            if (request.Password != request.ConfirmPassword)
                return LanrobexServer.Json(RegisterResultDto.Fail("The passwords do not match."));
            lock (store.Gate)
            {
                if (store.UsersByEmail.ContainsKey(request.Email))
                    return LanrobexServer.Json(RegisterResultDto.Fail("An account already exists for this e-mail address."));
                var user = OrganisationSeed.CreateOrganisation(store, request);
                if ((http.Settings().AdministratorEmails ?? "").Split(',', StringSplitOptions.TrimEntries).Contains(request.Email, StringComparer.OrdinalIgnoreCase))
                    user.Role = RoleEnum.Administrator;
                store.UsersByEmail[request.Email] = user;
                SendEmailValidationLink(http, user);
                return LanrobexServer.Json(RegisterResultDto.Success(user.User.Id));
            }
        });

        app.MapPost("/v1/Identity/Login", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<LoginRequest>();
            var store = http.Store();
            if (request.Email == null || !store.UsersByEmail.TryGetValue(request.Email, out StoredUser user) || user.Password != request.Password)
                return Results.StatusCode(StatusCodes.Status401Unauthorized);
            return LanrobexServer.Json(ConnectedUser(store, user));
        });

        app.MapPost("/v1/Identity/SendEmailValidationLink", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<SendEmailValidationLinkRequest>();
            StoredUser user = http.Store().FindUser(request.UserId);
            if (user == null)
                return LanrobexServer.Refuse("Unknown user.");
            SendEmailValidationLink(http, user);
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Identity/ValidateEmail", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<ValidateEmailRequest>();
            var store = http.Store();
            StoredUser user = store.FindUser(request.UserId);
            bool alreadyValidated = user != null && store.Find<UserDto>(user.User.OrganisationId, user.User.Id).EmailConfirmed;
            if (user == null || (!alreadyValidated && user.EmailValidationToken != request.Token))
                return LanrobexServer.Json(new EmailValidatedResultDto { Message = "This validation link is not valid." });
            store.Update<UserDto>(user.User.OrganisationId, user.User.Id, o => o.EmailConfirmed = true);
            return LanrobexServer.Json(new EmailValidatedResultDto { Succeeded = true, EmailAlreadyValidated = alreadyValidated });
        });

        app.MapPost("/v1/Identity/SendPasswordResetLink", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<SendPasswordResetLinkRequest>();
            if (request.Email == null || !http.Store().UsersByEmail.TryGetValue(request.Email, out StoredUser user))
                return LanrobexServer.Json(ResultDto.Fail("No account exists for this e-mail address."));
            user.PasswordResetToken = Guid.NewGuid().ToString("N");
            Send(http, user, "Reset your password", $"{http.BaseUrl()}/en/cross/resetPassword/{user.User.Id:D}/{user.PasswordResetToken}");
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Identity/ResetPassword", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<ResetPasswordRequest>();
            var store = http.Store();
            StoredUser user = store.FindUser(request.UserId);
            if (user == null || user.PasswordResetToken == null || user.PasswordResetToken != request.Token)
                return LanrobexServer.Json(new ResetPasswordResultDto { Message = "This password reset link is not valid." });
            if (string.IsNullOrEmpty(request.Password) || request.Password != request.ConfirmPassword)
                return LanrobexServer.Json(new ResetPasswordResultDto { Message = "The passwords do not match." });
            user.Password = request.Password;
            user.PasswordResetToken = null;
            return LanrobexServer.Json(new ResetPasswordResultDto { Succeeded = true, ConnectedUser = ConnectedUser(store, user) });
        });

        app.MapPost("/v1/Identity/PrepareLoginPasswordless", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<PrepareLoginPasswordlessRequest>();
            if (request.UserIdConnected != http.User().User.Id)
                return Results.StatusCode(StatusCodes.Status401Unauthorized);
            return LanrobexServer.Json(new PrepareLoginPasswordlessResponse(http.Store().IssueToken(request.UserIdConnected)));
        });

        app.MapGet("/v1/Identity/UserExistsByUserId", (HttpContext http, Guid userId) => LanrobexServer.Json(UserExists(http.Store(), http.Store().FindUser(userId))));

        app.MapGet("/v1/Identity/TrainerExistsByEmail", (HttpContext http, string email) =>
        {
            http.Store().UsersByEmail.TryGetValue(email ?? "", out StoredUser user);
            return LanrobexServer.Json(UserExists(http.Store(), user?.Role == RoleEnum.Client ? null : user));
        });
    }

    private static UserExistsDto UserExists(ServerStore store, StoredUser user) => user == null
        ? new UserExistsDto { Exists = false }
        : new UserExistsDto { Exists = true, UserId = user.User.Id, UserName = store.Find<UserDto>(user.User.OrganisationId, user.User.Id).UserName, EmailAccount = user.User.Email, Role = user.Role };

    private static ConnectedUserDto ConnectedUser(ServerStore store, StoredUser user)
    {
        return new ConnectedUserDto(user.User.Id, store.IssueToken(user.User.Id), DateTime.UtcNow.AddDays(30), user.Role, null);
    }

    private static void SendEmailValidationLink(HttpContext http, StoredUser user)
    {
        user.EmailValidationToken ??= Guid.NewGuid().ToString("N");
        Send(http, user, "Validate your e-mail address", $"{http.BaseUrl()}/en/cross/emailValidated/{user.User.Id:D}/{user.EmailValidationToken}");
    }

    private static void Send(HttpContext http, StoredUser user, string subject, string link)
    {
        lock (http.Store().Gate)
            http.Store().Mails.Add(new SentMail(user.User.Email, subject, link));
        Console.WriteLine($"[mail] to {user.User.Email}: {subject}: {link}");
    }

    public static ServerAppConfigurationDto ServerAppConfiguration(HttpContext http)
    {
        ServerSettings settings = http.Settings();
        string url = http.BaseUrl();
        string organisationUrl = $"{url}/{http.OrganisationId():D}/connexion";
        return new ServerAppConfigurationDto
        {
            Version = settings.ServerAppConfigurationVersion,
            UrlPricingFormat = url + "/pricing?token={0}",
            UrlLegalNotice = url + "/Policy/LegalNotice",
            UrlTerms = url + "/Policy/Terms",
            UrlContactFormat = url + "/contact?message={0}",
            UrlVideos = url + "/videos",
            UrlImagesFolder = url + "/Files/Images/Organisations/",
            ModificationDateTerms = new DateTime(2024, 1, 1),
            MinSyncDelayInSec = settings.MinSyncDelayInSec,
            SyncDelayLimitApproachingInMin = settings.SyncDelayLimitApproachingInMin,
            SyncDelayLimitExpiredInMin = settings.SyncDelayLimitExpiredInMin,
            SyncOnStartup = settings.SyncOnStartup,
            AdultDogAgeInMonths = settings.AdultDogAgeInMonths,
            OrganisationConnectionURLFormat = organisationUrl + "?token={0}",
            ReservationPageURL = url + "/reservation/{0}/{1}/{2}/{3}",
            OrganisationConnectionHtml = $"<a href=\"{organisationUrl}\">Book online</a>",
            ReservationPageHtml = $"<a href=\"{organisationUrl}\">Book online</a>",
            FreeAccountMaxDogCount = settings.FreeAccountMaxDogCount,
            FreeAccountMaxCustomerCount = settings.FreeAccountMaxCustomerCount,
            StoreURLAndroid = url + "/store/Android",
            StoreURLiOS = url + "/store/iOS",
            StoreURLWinUI = url + "/store/WinUI",
            StoreURLMacCatalyst = url + "/store/MacCatalyst",
            LastSupportedBuildNumberAndroid = settings.LastSupportedBuildNumber,
            LastSupportedBuildNumberiOS = settings.LastSupportedBuildNumber,
            LastSupportedBuildNumberWinUI = settings.LastSupportedBuildNumber,
            LastSupportedBuildNumberMacCatalyst = settings.LastSupportedBuildNumber,
            LastWarningBuildNumberAndroid = settings.LastSupportedBuildNumber,
            LastWarningBuildNumberiOS = settings.LastSupportedBuildNumber,
            LastWarningBuildNumberWinUI = settings.LastSupportedBuildNumber,
            LastWarningBuildNumberMacCatalyst = settings.LastSupportedBuildNumber,
            RecommendedBuildNumberAndroid = settings.LastSupportedBuildNumber,
            RecommendedBuildNumberiOS = settings.LastSupportedBuildNumber,
            RecommendedBuildNumberWinUI = settings.LastSupportedBuildNumber,
            RecommendedBuildNumberMacCatalyst = settings.LastSupportedBuildNumber,
        };
    }
}
