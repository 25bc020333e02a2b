/*
 * Builds the dog-creation wizard in code: an SfTabView with no visible tab bar shows one step per
 * sub view model, and its selected tab follows CurrentStep on the page's binding context. A search
 * header above the tabs appears only on the client-selection step and drives that step's client
 * list. Each step places its sub view model in a host view and adds a Back button, plus Next where
 * needed, bound to the page-level navigation commands.
 */
using Lanrobex.Domain.Enum;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using Lanrobex.App.Views.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Syncfusion.Maui.TabView;

namespace Lanrobex.App.Views.Dogs.InsertUpdate
{
    public partial class CreateDogPage : ContentPage, IAwaitablePage<OKCancelEnum>
    {
        /// <summary>
        /// Must match the select-client tab's index: tabs are added as 0 exists-client, 1
        /// edit-client, 2 select-client, so reordering the Items.Add calls means updating this
        /// value.
        /// </summary>
        private const int SelectClientStep = 2;

        private View CreateStepsLayout()
        {
            // Search header, shown only while an existing client is being picked
            var searchHeader = new Grid
            {
                IsVisible = false,
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto)
                }
            };
            // Turns the header visible only while CurrentStep equals 2; on every other step the
            // initial IsVisible = false applies.
            var headerTrigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding(nameof(CreateDogViewModel.CurrentStep)),
                Value = SelectClientStep
            };
            headerTrigger.Setters.Add(new Setter { Property = IsVisibleProperty, Value = true });
            searchHeader.Triggers.Add(headerTrigger);

            var searchBar = new SearchBar();
            // These paths go from the page's binding context through SelectClientViewModel to its
            // ClientsViewModel, so typing here filters the client list on step 2.
            searchBar.SetBinding(SearchBar.TextProperty, "SelectClientViewModel.ClientsViewModel.SearchText", BindingMode.TwoWay);
            searchBar.SetBinding(SearchBar.SearchCommandProperty, "SelectClientViewModel.ClientsViewModel.SearchCommand");
            searchHeader.Add(searchBar, 0);

            var filterButton = new Button { Text = "Filter" };
            filterButton.SetBinding(Button.CommandProperty, "SelectClientViewModel.ClientsViewModel.ShowFilterCommand");
            searchHeader.Add(filterButton, 1);

            // Small red 8x8 marker in the third column, shown while the client list is filtered.
            var filterIndicator = new BoxView { WidthRequest = 8, HeightRequest = 8, Color = Colors.Red };
            filterIndicator.SetBinding(IsVisibleProperty, "SelectClientViewModel.ClientsViewModel.IsFiltered");
            searchHeader.Add(filterIndicator, 2);

            // Wizard steps
            var steps = new SfTabView { TabBarHeight = 0, EnableSwiping = false };
            // Step numbers are tab indexes. With a zero-height tab bar and swiping off, the bound
            // commands are the only way to change steps.
            steps.SetBinding(SfTabView.SelectedIndexProperty, nameof(CreateDogViewModel.CurrentStep));

            var existsClientSwitch = new Switch();
            existsClientSwitch.SetBinding(Switch.IsToggledProperty, "ExistsClientViewModel.ClientExists", BindingMode.TwoWay);
            // This step gets no Next button; the two-way switch sits beside Back and writes
            // ClientExists back to the view model.
            steps.Items.Add(new SfTabItem { Content = CreateStep(nameof(CreateDogViewModel.ExistsClientViewModel), false, existsClientSwitch) });

            var editClientStep = CreateStep(nameof(CreateDogViewModel.EditClientViewModel), true, null);
            var clientExistsLabel = new Label();
            clientExistsLabel.SetBinding(IsVisibleProperty, "ExistsClientViewModel.ClientExists");
            // Placed in row 0, the same cell as the hosted step view, so it overlays that view
            // while ClientExists is true.
            editClientStep.Add(clientExistsLabel, 0, 0);
            steps.Items.Add(new SfTabItem { Content = editClientStep });

            var selectedClientLabel = new Label();
            selectedClientLabel.SetBinding(Label.TextProperty, nameof(CreateDogViewModel.SelectedClientFullName));
            // No Next here either; the extra label shows the selected client's full name beside
            // Back.
            steps.Items.Add(new SfTabItem { Content = CreateStep(nameof(CreateDogViewModel.SelectClientViewModel), false, selectedClientLabel) });

            steps.Items.Add(new SfTabItem { Content = CreateStep(nameof(CreateDogViewModel.EditDogViewModel), true, null) });
            steps.Items.Add(new SfTabItem { Content = CreateStep(nameof(CreateDogViewModel.ShoppingListViewModel), true, null) });
            steps.Items.Add(new SfTabItem { Content = CreateStep(nameof(CreateDogViewModel.SummaryViewModel), true, null) });

            var layout = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                }
            };
            layout.Add(searchHeader, 0, 0);
            layout.Add(steps, 0, 1);
            return layout;
        }

        /// <summary>
        /// Row 0 (star) holds the step's view and row 1 (auto) the buttons. Only the host gets the
        /// sub view model as context, so the buttons still bind to the page's commands.
        /// </summary>
        private static Grid CreateStep(string viewModelPath, bool hasNext, View extra)
        {
            var step = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Auto)
                }
            };

            var host = new ContentView();
            // The path is resolved against the inherited page context, e.g. "EditDogViewModel",
            // and the result becomes the host's own context.
            host.SetBinding(BindingContextProperty, viewModelPath);
            step.Add(host, 0, 0);

            var buttons = new HorizontalStackLayout { Spacing = 8 };
            var previousButton = new Button { Text = "Back" };
            previousButton.SetBinding(Button.CommandProperty, nameof(CreateDogViewModel.GoToPreviousCommand));
            buttons.Add(previousButton);

            // Null means no extra control, leaving Back and possibly Next.
            if (extra != null)
            {
                buttons.Add(extra);
            }

            // False for the exists-client and select-client steps.
            if (hasNext)
            {
                var nextButton = new Button { Text = "Next" };
                nextButton.SetBinding(Button.CommandProperty, nameof(CreateDogViewModel.GoToNextCommand));
                buttons.Add(nextButton);
            }

            step.Add(buttons, 0, 1);
            return step;
        }
    }
}
