/*
 * Backs a popup where the user picks activities from a list. The constructor sorts the activities
 * by name into item view models and preselects the items that match the given activities. It also
 * keeps SelectedItemCount notifying as the selection changes. OK and Cancel each set Result before
 * closing the popup, so the caller reads Result once the popup is gone.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Settings.Activity.Popup
{
    public class PopupActivityListViewModel : ViewModelBase
    {
        public PopupActivityListViewModel(string title, string subTitle, List<ActivityEntity> activities, List<ActivityEntity> selectedActivities = null, string okButtonText = null)
        {
            Title = title;
            SubTitle = subTitle;
            // A null button text falls back to the generic OK string.
            OkButtonText = okButtonText ?? Resources_Strings.Generic_OK;
           
            Activities = new ObservableCollection<PopupActivityItemViewModel>(activities.OrderBy(activity => activity.Name).Select(activity => PopupActivityItemViewModel.ConvertFrom(activity)));

            // Preselected activities are matched by Id to the same item instances held in
            // Activities, so the selection refers to list items. A null list gives an empty
            // selection. First throws when a selected Id is not among the activities.
            SelectedActivities = new ObservableCollection<object>((selectedActivities ?? new List<ActivityEntity>()).Select(selectedActivity => Activities.First(o => o.Id == selectedActivity.Id)));
            
            // Only this first collection is subscribed, so a collection assigned later through the
            // setter updates the count only once, when it is assigned.
            SelectedActivities.CollectionChanged += (sender, e) =>
            {
                OnPropertyChanged(nameof(SelectedItemCount));   
            };
        }
        
        private string okButtonText;
        public string OkButtonText
        {
            get => okButtonText;
            set => SetProperty(ref okButtonText, value);
        }

        private string title;
        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        private string subTitle;
        public string SubTitle
        {
            get => subTitle;
            set => SetProperty(ref subTitle, value);
        }

        /// <summary>
        /// Result defaults to Cancel, so a popup closed without either command reports Cancel.
        /// </summary>
        public OKCancelEnum Result = OKCancelEnum.Cancel;

        private ObservableCollection<PopupActivityItemViewModel> activities;
        public ObservableCollection<PopupActivityItemViewModel> Activities
        {
            get => activities;
            set => SetProperty(ref activities, value);
        }

        private ObservableCollection<object> selectedActivities;
        public ObservableCollection<object> SelectedActivities
        {
            get => selectedActivities;
            set {
                SetProperty(ref selectedActivities, value);
                OnPropertyChanged(nameof(SelectedItemCount));
            }
        }

        public int SelectedItemCount
        {
            get
            {
                // A null selection counts as 0.
                if (SelectedActivities != null)
                {
                    return SelectedActivities.Count;
                }
                return 0;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new AsyncRelayCommand(async () =>
                {
                    try
                    {
                        // Result is set before the popup is popped, so it is already in place when
                        // the popup closes.
                        Result = OKCancelEnum.Cancel;
                        await NavigationService.PopPopupAsync(true);
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return new AsyncRelayCommand(async () =>
                {
                    try
                    {
                        // The OK path differs from Cancel only in the Result it leaves behind.
                        Result = OKCancelEnum.OK;
                        await NavigationService.PopPopupAsync(true);
                    }
                    catch (Exception exception)
                    {
                        await ExceptionService.HandleExceptionAsync(exception);
                    }
                });
            }
        }
    }
}
