/*
 * Holds the client details shown on a summary card (name parts, civility, contact fields, external
 * id and prospect status) plus two derived values, FullName and PhotoImageSource. Each setter of
 * an input raises change notifications for the derived properties it feeds, so bound views refresh
 * them with no separate bookkeeping.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Helpers;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using static Lanrobex.Application.Helpers.DisplayHelper;

namespace Lanrobex.App.ViewModels.Clients.InsertUpdate;

public class ClientSummaryViewModel : ViewModelBase
{
    #region Binding

    /// <summary>
    /// Computed on every read and never cached, so raising a change for this name makes bound views
    /// fetch the image again.
    /// </summary>
    public ImageSource PhotoImageSource => ResourceHelper.GetClientImageSource();

    private bool isProspect;
    public bool IsProspect
    {
        get => isProspect;
        set
        {
            SetProperty(ref isProspect, value);
            // Raised even when SetProperty finds the value unchanged, because its return value is
            // ignored.
            OnPropertyChanged(nameof(PhotoImageSource));
        }
    }

    private string? firstName;
    public string? FirstName
    {
        get => firstName;
        set
        {
            SetProperty(ref firstName, value);
            OnPropertyChanged(nameof(FullName));
        }
    }

    private string? lastName;
    public string? LastName
    {
        get => lastName;
        set
        {
            SetProperty(ref lastName, value);
            OnPropertyChanged(nameof(FullName));
        }
    }

    private string? externalId;
    public string? ExternalId
    {
        get => externalId;
        set => SetProperty(ref externalId, value);
    }

    private CivilityEnum? civilityEnum;
    public CivilityEnum? CivilityEnum
    {
        get => civilityEnum;
        set
        {
            SetProperty(ref civilityEnum, value);
            OnPropertyChanged(nameof(PhotoImageSource));
            OnPropertyChanged(nameof(FullName));
        }
    }

    private string? email;
    public string? Email
    {
        get => email;
        set => SetProperty(ref email, value);
    }

    private string? phone1;
    public string? Phone1
    {
        get => phone1;
        set => SetProperty(ref phone1, value);
    }

    private string? phone2;
    public string? Phone2
    {
        get => phone2;
        set => SetProperty(ref phone2, value);
    }

    /// <summary>
    /// Recomputed on each read from FirstName, LastName and CivilityEnum. In this class those three
    /// setters are the only ones that signal a change to it, so any new input to the name must also
    /// raise FullName.
    /// </summary>
    public string FullName => DisplayHelper.GetFullName(FirstName, LastName, CivilityEnum, FullNameTypeEnum.FirstNameLastName);

    #endregion
}
