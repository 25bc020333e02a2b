/*
 * Builds closure notices for an organisation. FormatMessageAsync fills date and organisation
 * placeholders in a message template, and GetClosureSuggestedMessageAsync assembles a subject and
 * body for a stored closure. The second method loads the closure, its reason, the reason's active
 * message and the saved organisation. It then calls the first method to fill whichever template
 * applies, unless the closure already carries its own message. The collaborating services are
 * resolved from the IoC container on every property access.
 */
using System.Text.RegularExpressions;
using Lanrobex.App.Database.Account;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Models;

namespace Lanrobex.App.Services.Closure;

public class ClosureService : IClosureService
{
    public IReferenceDataService ReferenceDataService => IoC.Resolve<IReferenceDataService>();
    public IOrganisationDataService OrganisationDataService => IoC.Resolve<IOrganisationDataService>();
    public IAccountService AccountService => IoC.Resolve<IAccountService>();

    public async Task<string> FormatMessageAsync(string messageFormat, DateTimeRange? closureRange, Guid organisationId)
    {
        var organisationDao = new OrganisationDao();
        DatabaseEntities.Account.OrganisationEntity organisation = await organisationDao.FindAsync(organisationId);

        // A missing organisation is treated as an error rather than giving an empty message, so
        // callers get UnexpectedResultException naming the requested id.
        if (organisation is null)
        {
            throw new UnexpectedResultException($"Cannot find organisation with Id = '{organisationId}'");
        }

        // Both labels stay null when no range is given, and the replacements below then write "??"
        // in place of both dates.
        string startDateLabel = null;
        string endDateLabel = null;
        if (closureRange.HasValue)
        {
            (startDateLabel, endDateLabel) =
                DateTimeRangeHelper.GetDateLongLabels(closureRange.Value);
        }

        // Five case-insensitive replacements run in turn: start date, end date, name, phone, then
        // e-mail contact. Each uses a resource placeholder text, passed through
        // EscapeForRegexReplace, as its pattern. Any null value becomes "??"; for example, a
        // template with the phone placeholder and no phone on record shows "??" there.
        return Regex.Replace(
                Regex.Replace(
                    Regex.Replace(
                        Regex.Replace(
                            Regex.Replace(messageFormat, Resources_Strings.ClosureReason_DynamicField_StartDateClosure.EscapeForRegexReplace(), startDateLabel ?? "??", RegexOptions.IgnoreCase),
                                Resources_Strings.ClosureReason_DynamicField_EndDateClosure.EscapeForRegexReplace(), endDateLabel ?? "??", RegexOptions.IgnoreCase),
                                Resources_Strings.ClosureReason_DynamicField_OrganisationName.EscapeForRegexReplace(), organisation.Name ?? "??", RegexOptions.IgnoreCase),
                                Resources_Strings.ClosureReason_DynamicField_OrganisationPhone.EscapeForRegexReplace(), organisation.Phone ?? "??", RegexOptions.IgnoreCase),
                                Resources_Strings.ClosureReason_DynamicField_OrganisationEmailContact.EscapeForRegexReplace(), organisation.EmailContact ?? "??", RegexOptions.IgnoreCase);
    }

    public async Task<SuggestedMessage> GetClosureSuggestedMessageAsync(Guid closureId)
    {
        DatabaseEntities.OrganisationData.ClosureEntity closure = await this.OrganisationDataService.FindClosureAsync(closureId);
        DatabaseEntities.ReferenceData.ClosureReasonEntity closureReason = await this.ReferenceDataService.FindClosureReasonAsync(closure.ClosureReasonId);
        // May be null when the reason has no active message, in which case the body falls back to
        // the reason's default format.
        DatabaseEntities.OrganisationData.ClosureMessageEntity closureMessage = await this.OrganisationDataService.GetClosureMessageActiveByReasonIdAsync(closure.ClosureReasonId);
        DatabaseEntities.Account.OrganisationEntity organisation = await AccountService.GetSavedAccountOrganisationAsync();

        var closureDateTimeRange = new DateTimeRange(closure.StartDate, closure.EndDate);

        (string startLabel, string endLabel) = DateTimeRangeHelper.GetDateFullLabels(
            closureDateTimeRange);

        // The organisation name is added in square brackets only when it isn't blank. It is
        // followed by the reason label and the lower-cased "from" and "to" resources around the
        // full date labels.
        string subject = $"{(string.IsNullOrWhiteSpace(organisation.Name) ? string.Empty : "[" + organisation.Name + "] ")}{closureReason.GetLabel()} {Resources_Strings.Generic_From.ToLower()} {startLabel} {Resources_Strings.Generic_To.ToLower()} {endLabel})";

        // A message stored on the closure wins. Otherwise FormatMessageAsync fills the template;
        // it reloads the organisation by id and uses the long date labels rather than the full
        // ones used in the subject.
        string message = closure.Message ?? await FormatMessageAsync(closureMessage?.MessageFormat ??
            closureReason.GetDefaultMessageFormat(), closureDateTimeRange, organisation.Id);

        return new SuggestedMessage(subject, message);
    }
}
