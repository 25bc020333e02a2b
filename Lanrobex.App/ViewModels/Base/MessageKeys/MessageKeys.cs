/*
 * Message types sent through the WeakReferenceMessenger, grouped by area. Empty classes are
 * signals whose type is their whole content; the others derive from ValueChangedMessage and pass
 * one value to the base constructor. Receivers choose a message by its type, so each class must
 * stay distinct even when two carry the same value type, as the dog and client item messages do.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using Lanrobex.App.Services.AppVersion;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Closures.InsertUpdate;
using Lanrobex.App.ViewModels.Dogs.List;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;

// Messages exchanged through the WeakReferenceMessenger (with or without a MessageToken).
// A message carrying a value exposes it as Value (ValueChangedMessage<T>).
namespace Lanrobex.App.ViewModels.Base.MessageKeys;

#region Lists, selection and items

/// <summary>
/// Signal with no payload; receivers react only to its type.
/// </summary>
public class SelectionChanged { }

/// <summary>
/// Carries the new SelectionMode.
/// </summary>
public class SelectionModeChanged : ValueChangedMessage<SelectionMode>
{
    public SelectionModeChanged(SelectionMode value) : base(value) { }
}

public class ItemsSourceChanged { }

public class CategoryLabelChanged : ValueChangedMessage<string>
{
    public CategoryLabelChanged(string value) : base(value) { }
}

public class ChartDataChanged { }

public class ExecuteRipple { }

public class OnExistsClientSelected { }

/// <summary>
/// The three dog item messages and the four client item messages share value types and differ only
/// in class, which is how a receiver tells a click from a selection change or a scroll request.
/// </summary>
public class DogItemClicked : ValueChangedMessage<DogItemViewModel>
{
    public DogItemClicked(DogItemViewModel value) : base(value) { }
}

public class DogItemSelectedChanged : ValueChangedMessage<DogItemViewModel>
{
    public DogItemSelectedChanged(DogItemViewModel value) : base(value) { }
}

public class ScrollToDogItemMessage : ValueChangedMessage<DogItemViewModel>
{
    public ScrollToDogItemMessage(DogItemViewModel value) : base(value) { }
}

public class ClientItemClicked : ValueChangedMessage<ClientItemViewModel>
{
    public ClientItemClicked(ClientItemViewModel value) : base(value) { }
}

public class ClientItemSelectedChanged : ValueChangedMessage<ClientItemViewModel>
{
    public ClientItemSelectedChanged(ClientItemViewModel value) : base(value) { }
}

public class SelectedClientChanged : ValueChangedMessage<ClientItemViewModel>
{
    public SelectedClientChanged(ClientItemViewModel value) : base(value) { }
}

public class ScrollToClientItemMessage : ValueChangedMessage<ClientItemViewModel>
{
    public ScrollToClientItemMessage(ClientItemViewModel value) : base(value) { }
}

public class ScheduleAppointmentSelectedChanged : ValueChangedMessage<SelectableScheduleAppointmentViewModel>
{
    public ScheduleAppointmentSelectedChanged(SelectableScheduleAppointmentViewModel value) : base(value) { }
}

#endregion

#region Creations

public class DogCreatedWithNewClient { }

public class ClientCreatedWithNewDog { }

/// <summary>
/// Carries a Guid as its Value.
/// </summary>
public class NewInstanceOfRecurringAppointmentCreated : ValueChangedMessage<Guid>
{
    public NewInstanceOfRecurringAppointmentCreated(Guid value) : base(value) { }
}

public class OnImportValidFileChoosen { }

#endregion

#region Planning

public class PlanningConfigurationChanged { }

/// <summary>
/// Plain payload, not a message: the date to move the planning to and whether to show a ripple
/// animation with the move.
/// </summary>
public class PlanningMoveToDateParameter
{
    public DateTime MoveToDate { get; set; }

    public bool ShowRippleAnimation { get; set; }
}

public class PlanningMoveToDateRequested : ValueChangedMessage<PlanningMoveToDateParameter>
{
    public PlanningMoveToDateRequested(PlanningMoveToDateParameter value) : base(value) { }
}

#endregion

#region Application, session and sync

public class ServerAppConfigurationChanged { }

public class OnLoginCompleted { }

public class OnLogoutCompleted { }

public class UnauthorizedAccess { }

/// <summary>
/// Carries a WebViewContentEnum value.
/// </summary>
public class WebViewValidated : ValueChangedMessage<WebViewContentEnum>
{
    public WebViewValidated(WebViewContentEnum value) : base(value) { }
}

/// <summary>
/// Sent by AppShellViewModel only when its FlyoutBehavior value actually changes.
/// </summary>
public class OnFlyoutBehaviorChanged { }

/// <summary>
/// Both popup messages carry a TitleMessageContent and differ only in type.
/// </summary>
public class ShowPopupError : ValueChangedMessage<TitleMessageContent>
{
    public ShowPopupError(TitleMessageContent value) : base(value) { }
}

public class ShowPopupBadRole : ValueChangedMessage<TitleMessageContent>
{
    public ShowPopupBadRole(TitleMessageContent value) : base(value) { }
}

/// <summary>
/// This message and SyncStateChangedMessage are the two that AppViewModel subscribes to in order to
/// rerun its blocking check.
/// </summary>
public class AppVersionStateChangedMessage : ValueChangedMessage<AppVersionStateChanged>
{
    public AppVersionStateChangedMessage(AppVersionStateChanged value) : base(value) { }
}

public class SyncStateChangedMessage : ValueChangedMessage<SyncStateChanged>
{
    public SyncStateChangedMessage(SyncStateChanged value) : base(value) { }
}

#endregion
