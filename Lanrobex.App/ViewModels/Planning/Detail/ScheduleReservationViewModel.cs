/*
 * Bindable state for one reservation on a schedule detail: notes, cancellation details, client,
 * price text, membership status, dog display data, and a lock flag and alert message. Every value
 * is assigned from outside. SetProperty raises change notifications for all of them except
 * ReservationId and OnClientClickedHandler, which are plain properties. Clicks on the client are
 * forwarded to a handler supplied by the owner.
 */
using System.Windows.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Planning.Detail;

public class ScheduleReservationViewModel : ViewModelBase
{
    #region Variables

    /// <summary>
    /// Replacing either notes view model notifies the UI, but changes made inside them are not seen
    /// here.
    /// </summary>
    private NotesRemindedViewModel notesReminded;
    private NotesReservationViewModel notesReservation;
    /// <summary>
    /// These are stored separately from CancelationMessage and CancelationDate, and nothing in this
    /// class keeps the three consistent.
    /// </summary>
    private bool isCanceled;
    private string cancelationMessage;
    private DateTime? cancelationDate;
    private bool isChecked;
    private Guid clientId;
    private string clientFullName;
    private string priceText;
    private MembershipStatusEnum membershipStatus;
    private string dogName;
    private bool dogWorkWithMuzzle;
    private AvatarItemViewModel dogAvatar;
    private ImageSource dogLevelImageSource;
    private ImageSource clientImageSource;
    private bool isLocked;
    private string alertMessage;

    #endregion

    #region Properties

    /// <summary>
    /// This is a plain property, so changing it after binding does not notify the UI.
    /// </summary>
    public Guid ReservationId { get; set; }
    
    public NotesRemindedViewModel NotesReminded
    {
        get => notesReminded;
        set => SetProperty(ref notesReminded, value);
    }   
    
    public NotesReservationViewModel NotesReservation
    {
        get => notesReservation;
        set => SetProperty(ref notesReservation, value);
    }
    
    public bool IsCanceled
    {
        get => isCanceled;
        set => SetProperty(ref isCanceled, value);
    }

    public string CancelationMessage
    {
        get => cancelationMessage;
        set => SetProperty(ref cancelationMessage, value);
    }

    public DateTime? CancelationDate
    {
        get => cancelationDate;
        set => SetProperty(ref cancelationDate, value);
    }

    public bool IsChecked
    {
        get => isChecked;
        set => SetProperty(ref isChecked, value);
    }

    public Guid ClientId
    {
        get => clientId;
        set => SetProperty(ref clientId, value);
    }

    public string ClientFullName
    {
        get => clientFullName;
        set => SetProperty(ref clientFullName, value);
    }

    public string PriceText
    {
        get => priceText;
        set => SetProperty(ref priceText, value);
    }

    public MembershipStatusEnum MembershipStatus
    {
        get => membershipStatus;
        set => SetProperty(ref membershipStatus, value);
    }

    public string DogName
    {
        get => dogName;
        set => SetProperty(ref dogName, value);
    }

    public bool DogWorkWithMuzzle
    {
        get => dogWorkWithMuzzle;
        set => SetProperty(ref dogWorkWithMuzzle, value);
    }

    public AvatarItemViewModel DogAvatar
    {
        get => dogAvatar;
        set => SetProperty(ref dogAvatar, value);
    }

    public ImageSource DogLevelImageSource
    {
        get => dogLevelImageSource;
        set => SetProperty(ref dogLevelImageSource, value);
    }

    public ImageSource ClientImageSource
    {
        get => clientImageSource;
        set => SetProperty(ref clientImageSource, value);
    }

    public bool IsLocked
    {
        get => isLocked;
        set => SetProperty(ref isLocked, value);
    }

    /// <summary>
    /// Supplied by the owning view model; while it is null, client clicks do nothing.
    /// </summary>
    public Func<ScheduleReservationViewModel, Task> OnClientClickedHandler { get; set; }

    public string AlertMessage
    {
        get => alertMessage;
        set => SetProperty(ref alertMessage, value);
    }

    #endregion

    #region Commands

    /// <summary>
    /// The command parameter, not necessarily this instance, is what gets passed to the handler.
    /// </summary>
    public ICommand ClientClickedCommand => new AsyncRelayCommand<ScheduleReservationViewModel>(async reservationVm =>
    {
        if (OnClientClickedHandler != null)
        {
            await OnClientClickedHandler(reservationVm);
        }
    });

    #endregion
}
