/*
 * Holds the bindable state of one location row in the settings list. LocationListViewModel builds
 * one for each location with an object initializer, and its selection command reads Id to open
 * that location's edit page.
 */
using Lanrobex.App.ViewModels.Base;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Services.Validations;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Views.Settings.Location;
using Lanrobex.Application.Exceptions;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Settings.Location;

public class LocationItemViewModel : ViewModelBase
{
    public LocationItemViewModel()
    {
    }
    private Guid id;

    public Guid Id
    {
        get => id;
        set => SetProperty(ref id, value);
    }
    /// <summary>
    /// Copied from the entity; the list places enabled rows before disabled ones.
    /// </summary>
    private bool isEnabled;

    public bool IsEnabled
    {
        get => isEnabled;
        set => SetProperty(ref isEnabled, value);
    }
    private string? name;

    public string? Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }
    private string? address;

    public string? Address
    {
        get => address;
        set => SetProperty(ref address, value);
    }
    /// <summary>
    /// Holds either the localized default-location label or an empty string, as chosen by
    /// LocationListViewModel.GetDefaultStateDescription.
    /// </summary>
    private string? defaultStateDescription;

    public string? DefaultStateDescription
    {
        get => defaultStateDescription;
        set => SetProperty(ref defaultStateDescription, value);
    }
}
