/*
 * Groups the DateViewModel days of one ISO week under a display label for the appointment picker.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;

public class WeekViewModel : ViewModelBase
{
    #region Variables

    private string weekLabel;
    private ObservableCollection<DateViewModel> dates = new();
    
    #endregion
    
    #region Properties
    
    public string WeekLabel
    {
        get => weekLabel;
        set => SetProperty(ref weekLabel, value);
    }
    
    public ObservableCollection<DateViewModel> Dates
    {
        get => dates;
        set => SetProperty(ref dates, value);
    }
    
    #endregion
    
    #region Constructor
    
    public WeekViewModel(IEnumerable<DateViewModel> dates, string weekLabel)
    {
        // The dates are copied into a new collection. The label is written to the field directly,
        // so no change notification fires.
        Dates = new ObservableCollection<DateViewModel>(dates);
        this.weekLabel = weekLabel;
    }
    
    #endregion
}
