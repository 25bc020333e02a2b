/*
 * Static helpers that read and write single properties of a
 * CreateMultipleIndividualAppointmentsViewModel for the page's bindings, split into getters,
 * setters and source selectors. Every getter returns a pair: the property value and a flag that is
 * true only when the view model could be read, so a null view model gives the type's default value
 * with false. Every setter writes only when the view model is not null, so a null view model makes
 * the write do nothing. Every source method names the object whose property changes should be
 * watched for that path. Helpers ending in a number repeat the same path for separate uses on the
 * page.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Domain.Enum;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.Views.Planning.CreateMultipleIndividualAppointments;

public partial class CreateMultipleIndividualAppointmentsPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    /// <summary>
    /// Gives (IsInitialized, true) for a live view model; for null it gives (false, false), so the
    /// flag is what tells a real false apart from a missing view model.
    /// </summary>
    private static (bool, bool) GetIsInitialized(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.IsInitialized, true);
        return default;
    }

    /// <summary>
    /// Writes IsInitialized back into the view model and quietly ignores a null view model instead
    /// of throwing.
    /// </summary>
    private static void SetIsInitialized(CreateMultipleIndividualAppointmentsViewModel a, bool b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.IsInitialized = b;
    }

    /// <summary>
    /// The view model itself is the object that holds IsInitialized, so it is the object to watch
    /// for changes.
    /// </summary>
    private static object IsInitializedSource(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// Works like the IsInitialized pair, but a null view model yields (null, false), while a null
    /// name on a live view model yields (null, true).
    /// </summary>
    private static (string, bool) GetClientFullName(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.ClientFullName, true);
        return default;
    }

    private static void SetClientFullName(CreateMultipleIndividualAppointmentsViewModel a, string b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.ClientFullName = b;
    }

    private static object ClientFullNameSource(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// The four Dog getter and setter pairs are identical; each reads or replaces the whole Dog
    /// item on the view model, not just its text.
    /// </summary>
    private static (AvatarItemWithTextViewModel, bool) GetDog1(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.Dog, true);
        return default;
    }

    private static void SetDog1(CreateMultipleIndividualAppointmentsViewModel a, AvatarItemWithTextViewModel b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.Dog = b;
    }

    private static object DogSource1(CreateMultipleIndividualAppointmentsViewModel a) => a;

    private static (AvatarItemWithTextViewModel, bool) GetDog2(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.Dog, true);
        return default;
    }

    private static void SetDog2(CreateMultipleIndividualAppointmentsViewModel a, AvatarItemWithTextViewModel b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.Dog = b;
    }

    private static object DogSource2(CreateMultipleIndividualAppointmentsViewModel a) => a;

    private static (AvatarItemWithTextViewModel, bool) GetDog3(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.Dog, true);
        return default;
    }

    private static void SetDog3(CreateMultipleIndividualAppointmentsViewModel a, AvatarItemWithTextViewModel b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.Dog = b;
    }

    private static object DogSource3(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// Walks a two-step path, view model then Dog, and reports true only when both are present; a
    /// live view model whose Dog is null gives (null, false).
    /// </summary>
    private static (string, bool) GetDogText(CreateMultipleIndividualAppointmentsViewModel a)
    {
        if (a != null)
        {
            AvatarItemWithTextViewModel dog = a.Dog;
            if (dog != null)
                return (dog.Text, true);
        }
        return default;
    }

    /// <summary>
    /// Sets the text on the current Dog item; when the view model or its Dog is null nothing is
    /// written, and the Dog reference itself is never replaced here.
    /// </summary>
    private static void SetDogText(CreateMultipleIndividualAppointmentsViewModel a, string b)
    {
        if (a != null)
        {
            AvatarItemWithTextViewModel dog = a.Dog;
            if (dog != null)
                dog.Text = b;
        }
    }

    /// <summary>
    /// First object on the two-step Dog.Text path: changes to Dog on the view model are seen here.
    /// </summary>
    private static object DogTextSource(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// Second object on the path: the Dog item itself, whose Text changes are seen here; this reads
    /// a.Dog, so it needs a view model that is not null.
    /// </summary>
    private static object DogTextDogSource(CreateMultipleIndividualAppointmentsViewModel a) => a.Dog;

    private static (AvatarItemWithTextViewModel, bool) GetDog4(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.Dog, true);
        return default;
    }

    private static void SetDog4(CreateMultipleIndividualAppointmentsViewModel a, AvatarItemWithTextViewModel b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.Dog = b;
    }

    private static object DogSource4(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// CostText has getters only in this class, so these three paths can be read but never written
    /// back through these helpers.
    /// </summary>
    private static (string, bool) GetCostText1(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.CostText, true);
        return default;
    }

    private static object CostTextSource1(CreateMultipleIndividualAppointmentsViewModel a) => a;

    private static (string, bool) GetCostText2(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.CostText, true);
        return default;
    }

    private static object CostTextSource2(CreateMultipleIndividualAppointmentsViewModel a) => a;

    private static (string, bool) GetCostText3(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.CostText, true);
        return default;
    }

    private static object CostTextSource3(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// PriceText follows the same read-only pattern as CostText, with three identical getter and
    /// source pairs.
    /// </summary>
    private static (string, bool) GetPriceText1(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.PriceText, true);
        return default;
    }

    private static object PriceTextSource1(CreateMultipleIndividualAppointmentsViewModel a) => a;

    private static (string, bool) GetPriceText2(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.PriceText, true);
        return default;
    }

    private static object PriceTextSource2(CreateMultipleIndividualAppointmentsViewModel a) => a;

    private static (string, bool) GetPriceText3(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.PriceText, true);
        return default;
    }

    private static object PriceTextSource3(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// The value is a nullable int, so the flag matters: a null view model gives (null, false),
    /// while a live view model with no limit set gives (null, true).
    /// </summary>
    private static (int?, bool) GetMaxCheckableDatesCount1(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.MaxCheckableDatesCount, true);
        return default;
    }

    /// <summary>
    /// Both setters copy the bound value, null included, straight into MaxCheckableDatesCount
    /// without any range check.
    /// </summary>
    private static void SetMaxCheckableDatesCount1(CreateMultipleIndividualAppointmentsViewModel a, int? b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.MaxCheckableDatesCount = b;
    }

    private static object MaxCheckableDatesCountSource1(CreateMultipleIndividualAppointmentsViewModel a) => a;

    private static (int?, bool) GetMaxCheckableDatesCount2(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.MaxCheckableDatesCount, true);
        return default;
    }

    private static void SetMaxCheckableDatesCount2(CreateMultipleIndividualAppointmentsViewModel a, int? b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.MaxCheckableDatesCount = b;
    }

    private static object MaxCheckableDatesCountSource2(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// Returns the week collection reference; a null view model gives (null, false).
    /// </summary>
    private static (ObservableCollection<WeekViewModel>, bool) GetWeeks(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.Weeks, true);
        return default;
    }

    /// <summary>
    /// Replaces the whole collection object on the view model rather than adding or removing items
    /// in the current one.
    /// </summary>
    private static void SetWeeks(CreateMultipleIndividualAppointmentsViewModel a, ObservableCollection<WeekViewModel> b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.Weeks = b;
    }

    private static object WeeksSource(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// Read-only count; a null view model gives (0, false), so a real count of zero comes back as
    /// (0, true) and only the flag tells them apart.
    /// </summary>
    private static (int, bool) GetCheckedDatesCount1(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.CheckedDatesCount, true);
        return default;
    }

    private static object CheckedDatesCountSource1(CreateMultipleIndividualAppointmentsViewModel a) => a;

    private static (int, bool) GetCheckedDatesCount2(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.CheckedDatesCount, true);
        return default;
    }

    private static object CheckedDatesCountSource2(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// Hands out the command object for binding; there are no command setters, so these paths only
    /// read.
    /// </summary>
    private static (ICommand, bool) GetCreateCommand(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.CreateCommand, true);
        return default;
    }

    private static object CreateCommandSource(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// Same read-only pattern as CreateCommand, returning (null, false) when the view model is
    /// null.
    /// </summary>
    private static (ICommand, bool) GetCancelCommand(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.CancelCommand, true);
        return default;
    }

    private static object CancelCommandSource(CreateMultipleIndividualAppointmentsViewModel a) => a;

    /// <summary>
    /// IsBusy can be both read and written, so a binding can push a new busy state into the view
    /// model as well as show it.
    /// </summary>
    private static (bool, bool) GetIsBusy(CreateMultipleIndividualAppointmentsViewModel a)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            return (c.IsBusy, true);
        return default;
    }

    private static void SetIsBusy(CreateMultipleIndividualAppointmentsViewModel a, bool b)
    {
        CreateMultipleIndividualAppointmentsViewModel c = a;
        if (a != null)
            c.IsBusy = b;
    }

    /// <summary>
    /// The view model is again the watched object, as IsBusy lives directly on it.
    /// </summary>
    private static object IsBusySource(CreateMultipleIndividualAppointmentsViewModel a) => a;
}
