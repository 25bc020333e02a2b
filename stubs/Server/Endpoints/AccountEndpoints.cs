// Stand-in for the Lanrobex web server's account calls: the account (user, organisation, role, subscription in
// action), profile and organisation updates, account deletion and the billing portal. Billing answers unpaid.
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Requests.Payment;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Application.Responses.Payment;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Stubs.Server;

/// <summary>
/// Each handler takes the caller's organisation from the request context, reads or writes the
/// shared ServerStore, and answers with LanrobexServer's Json, Ok or Refuse results. An avatar or
/// logo sent as base64 is first stored as its own organisation image, and only that image's new id
/// is written onto the user or organisation. Deleting an account is refused while the user has a
/// subscription in action that is not set to cancel at period end. Otherwise the user's e-mail
/// entry and every token pointing at them are removed under the store's gate, and then the user
/// record is deleted.
/// </summary>
public static class AccountEndpoints
{
    public static void Map(WebApplication app)
    {
        app.MapGet("/v1/Account/{userId:guid}", (HttpContext http, Guid userId) =>
        {
            var store = http.Store();
            http.ActAs(userId);
            Guid organisationId = http.OrganisationId();
            StoredUser user = store.FindUser(userId);
            if (user == null || user.User.OrganisationId != organisationId)
                return LanrobexServer.Refuse("Unknown user.");
            UserDto userDto = store.Find<UserDto>(organisationId, userId);
            var inAction = SubscriptionsInAction(store, organisationId);
            return LanrobexServer.Json(new AccountDto
            {
                User = userDto,
                UserAvatar = userDto.OrganisationImageIdAvatar is Guid avatarId ? store.Find<OrganisationImageDto>(organisationId, avatarId) : null,
                Organisation = store.Find<OrganisationDto>(organisationId, organisationId),
                Role = user.Role,
                SubscriptionInAction = inAction.FirstOrDefault(o => o.UserId == userId),
                SomeoneElseInOrganisationHasSubscriptionInAction = inAction.Any(o => o.UserId != userId),
                IsStripeCustomerCreated = false,
            });
        });

        app.MapPost("/v1/Account/User", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<UpdateUserRequest>();
            var store = http.Store();
            Guid organisationId = http.OrganisationId();
            Guid? avatarId = request.HasAvatarBase64Changed ? StoreImage(store, organisationId, request.AvatarBase64) : null;
            if (!store.Update<UserDto>(organisationId, request.UserId, user =>
            {
                user.UserName = request.UserName;
                if (request.HasAvatarBase64Changed)
                    user.OrganisationImageIdAvatar = avatarId;
            }))
                return LanrobexServer.Refuse("Unknown user.");
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Account/Organisation", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<UpdateOrganisationRequest>();
            var store = http.Store();
            Guid organisationId = http.OrganisationId();
            if (request.OrganisationId != organisationId)
                return LanrobexServer.Refuse("Unknown organisation.");
            Guid? logoId = request.HasLogoBase64Changed ? StoreImage(store, organisationId, request.LogoBase64) : null;
            store.Update<OrganisationDto>(organisationId, organisationId, o =>
            {
                o.Name = request.Name; o.WebSiteUrl = request.WebSiteUrl; o.Phone = request.Phone; o.EmailContact = request.EmailContact;
                o.Address1 = request.Address1; o.Address2 = request.Address2; o.Address3 = request.Address3; o.ZipCode = request.ZipCode; o.City = request.City;
                o.IsoCountryCode = request.IsoCountryCode; o.IsoCurrencySymbol = request.IsoCurrencySymbol; o.TimeZoneId = request.TimeZoneId;
                o.NationalNumber = request.NationalNumber; o.DUNS = request.DUNS; o.PreferedCultureEnum = request.PreferedCultureEnum;
                if (request.HasLogoBase64Changed)
                    o.OrganisationImageIdLogo = logoId;
            });
            return LanrobexServer.Ok();
        });

        app.MapDelete("/v1/Account/{userId:guid}", (HttpContext http, Guid userId) =>
        {
            var store = http.Store();
            Guid organisationId = http.OrganisationId();
            if (userId != http.User().User.Id)
                return LanrobexServer.Refuse("Unknown user.");
            if (SubscriptionsInAction(store, organisationId).Any(o => o.UserId == userId && !o.CancelAtPeriodEnd))
                return LanrobexServer.Refuse("The account has a subscription in action.");
            lock (store.Gate)
            {
                StoredUser user = store.FindUser(userId);
                store.UsersByEmail.Remove(user.User.Email);
                foreach (var token in store.Tokens.Where(o => o.Value == userId).Select(o => o.Key).ToList())
                    store.Tokens.Remove(token);
            }
            store.Delete<UserDto>(organisationId, userId);
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/PaymentPortal/PaymentPortalRequested", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<PaymentPortalRequest>();
            return LanrobexServer.Json(new PaymentPortalResultDto { Succeeded = true, SessionUrl = $"{http.BaseUrl()}/billing/{request.UserId:D}?returnUrl={Uri.EscapeDataString(request.ReturnUrl ?? "")}" });
        });
    }

    /// <summary>The organisation's subscriptions in their period, active or trialing (none unless a test's own call stored one).</summary>
    public static List<SubscriptionLanrobexDto> SubscriptionsInAction(ServerStore store, Guid organisationId) => store.Alive<SubscriptionLanrobexDto>(organisationId)
        .Where(o => o.IsEnabled && o.CurrentPeriodStart <= DateTime.UtcNow && DateTime.UtcNow <= o.CurrentPeriodEnd
            && o.StatusEnum is SubscriptionLanrobexStatusEnum.Active or SubscriptionLanrobexStatusEnum.Trialing)
        .ToList();

    private static Guid? StoreImage(ServerStore store, Guid organisationId, string base64)
    {
        if (string.IsNullOrEmpty(base64))
            return null;
        var image = new OrganisationImageDto { Id = Guid.NewGuid(), OrganisationId = organisationId, ImageBase64 = base64, ImageContentTypeEnum = default, AllowUpdate = true, IsEnabled = true, CreationDate = DateTimeOffset.Now };
        store.Upsert(organisationId, image);
        return image.Id;
    }
}
