/*
 * Manages the offer page's list of activities. AddActivity appends a new activity, then waits for
 * the list view to lay out and walks its logical children on the dispatcher, showing and enabling
 * only the buttons whose CommandParameter equals the list count and hiding and disabling every
 * other button. SortList either renumbers the whole list and copies the offer name into each item,
 * or puts back one item chosen by SortFlag; either way it then resets SortFlag to 0.
 * CreateActivityItemTemplate builds each row in code, binding its controls to an
 * OfferActivityViewModel.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Lanrobex.App.Localizations;
using Lanrobex.App.Models.Project;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Navigations;
using Lanrobex.App.ViewModels.Projects;
using Lanrobex.App.ViewModels.Project;
using Lanrobex.App.ViewModels.Settings.Offer;
using Lanrobex.App.Views.Shared;
using Lanrobex.App.Views.Shared.Popups.Alert;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Extensions;
using CommunityToolkit.Maui.Views;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Layouts;

namespace Lanrobex.App.Views.Settings.Offer;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OfferPage : ContentPage, IAwaitablePage<ContentActionExEnum>
{
    public async Task AddActivity()
    {
        OfferActivityViewModel newOfferActivity = new();
        // The item is added to the list before its name and HasLimitedUnits are set, so any row
        // created for it gets those values through its bindings.
        VM.ActivityList.Add(newOfferActivity);
        newOfferActivity.ActivityName = LocalizationResourceManager.Current["ActivityUnit"];
        newOfferActivity.HasLimitedUnits = true;

        // Asks the list view to measure again so a row for the new item can exist before the
        // children are read below.
        ActivityListView.InvalidateMeasure();

        // A short pause before reading LogicalChildren gives the layout time to produce the new
        // row.
        await Task.Delay(100);

        IReadOnlyList<IElement?> children = ActivityListView.LogicalChildren; 

        for (int i = 0; i < children.Count; i++)
        {
            // The wait repeats for each child, so three rows take at least 600 ms after the first
            // 100 ms delay.
            await Task.Delay(200);

            if (children.ElementAtOrDefault(i) == null) break;
            // The loop variable is copied because the dispatched lambda runs later and must see
            // this iteration's index.
            int index = i;
            Dispatcher.Dispatch(() =>
            {
                Console.WriteLine(@"child: " + children[index]);

                if (children[index] != null)
                {
                    // Type checks use exact equality, so subclasses of Button or StackLayout are
                    // not matched.
                    children[index].GetVisualTreeDescendants().ToList().ForEach(child =>
                    {
                        if (child.GetType() == typeof(Button))
                        {
                            var btn = (Button)child;
                            
                            // Only a button whose parameter equals the list count stays shown:
                            // with three activities, parameter 3 is enabled and 1 and 2 are
                            // hidden.
                            if (btn.CommandParameter is not null && ((int)btn.CommandParameter) == VM.ActivityList.Count)
                            {
                                btn.IsVisible = true;
                                EnableButton(btn);
                            }
                            else
                            {
                                btn.IsVisible = false;
                                DisableButton(btn);
                            }
                        }
                        if(child.GetType() == typeof(StackLayout))
                        {
                            // Buttons nested inside a StackLayout get the same show-or-hide rule
                            // as buttons found directly.
                            var descendants = ((StackLayout)child).GetVisualTreeDescendants();

                            foreach (var btn in descendants)
                            {
                                if (btn.GetType() == typeof(Button))
                                {
                                    var button = (Button)btn;
                                    
                                    if (button.CommandParameter is not null && ((int)button.CommandParameter) == VM.ActivityList.Count)
                                    {
                                        button.IsVisible = true;
                                        EnableButton(button);
                                    }
                                    else
                                    {
                                        button.IsVisible = false;
                                        DisableButton(button);
                                    }
                                }
                            }   
                        }
                    });
                }
            });
        }
    }

    private async Task SortList()
    {
        OfferActivityListViewModel sortedOfferActivityList = new();

        foreach (OfferActivityViewModel activity in VM.ActivityList)
        {
            // A SortFlag of 0 keeps every activity; any other value keeps only those whose Index
            // equals it.
            if(VM.SortFlag == 0) sortedOfferActivityList.Add(activity);
            else if(VM.SortFlag == activity.Index) sortedOfferActivityList.Add(activity);
        }
        
        // Without a 0 flag, SortFlag is read as a 1-based position: a flag of 2 writes the first
        // match into slot 1, so at least one activity must have that Index.
        if (VM.SortFlag == 0) 
        {
            VM.ActivityList = sortedOfferActivityList;

            int count = 0;

            foreach (OfferActivityViewModel activity in VM.ActivityList)
            {
                // Indexes restart at 1 in list order, so three activities get 1, 2 and 3.
                activity.Index = ++count;
                activity.Name.Value = VM.OfferName.Value;
            }
        }
        else VM.ActivityList[VM.SortFlag - 1] = sortedOfferActivityList[0];

        // Resetting the flag makes the next call renumber the whole list.
        VM.SortFlag = 0;
    }

    private static DataTemplate CreateActivityItemTemplate()
    {
        return new DataTemplate(() =>
        {
            StackLayout activityLayout = new();

            // Deleted activities stay in the list and only their rows are hidden by this trigger.
            DataTrigger deletedTrigger = new(typeof(StackLayout))
            {
                Binding = new Binding(nameof(OfferActivityViewModel.IsDeleted)),
                Value = true
            };
            deletedTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            activityLayout.Triggers.Add(deletedTrigger);

            Entry activityNameEntry = new();
            activityNameEntry.SetBinding(Entry.TextProperty, nameof(OfferActivityViewModel.ActivityName), BindingMode.TwoWay);

            Button deleteButton = new();
            deleteButton.SetBinding(Button.CommandProperty, nameof(OfferActivityViewModel.DeleteCommand));

            CheckBox limitedUnitsCheckBox = new();
            limitedUnitsCheckBox.SetBinding(CheckBox.IsCheckedProperty, nameof(OfferActivityViewModel.HasLimitedUnits), BindingMode.TwoWay);

            Label unitCountLabel = new() { Text = LocalizationResourceManager.Current["ActivityUnit"] };
            unitCountLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(OfferActivityViewModel.HasLimitedUnits));

            Grid unitCountLayout = new();
            Entry unitCountEntry = new() { Keyboard = Keyboard.Numeric };
            // The entry's binding context becomes the UnitCount object, so the Text binding on the
            // next line reads and writes that object's Value.
            unitCountEntry.SetBinding(BindableObject.BindingContextProperty, nameof(OfferActivityViewModel.UnitCount));
            unitCountEntry.SetBinding(Entry.TextProperty, nameof(ValidatableString.Value), BindingMode.TwoWay);
            unitCountLayout.Children.Add(unitCountEntry);
            // The label and the count entry's grid are shown only while HasLimitedUnits is true.
            unitCountLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(OfferActivityViewModel.HasLimitedUnits));

            // Rows are stacked in this order: name, delete button, checkbox, label, then count
            // entry.
            activityLayout.Children.Add(activityNameEntry);
            activityLayout.Children.Add(deleteButton);
            activityLayout.Children.Add(limitedUnitsCheckBox);
            activityLayout.Children.Add(unitCountLabel);
            activityLayout.Children.Add(unitCountLayout);

            return activityLayout;
        });
    }
}
