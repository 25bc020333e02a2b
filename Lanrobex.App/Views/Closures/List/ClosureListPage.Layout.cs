/*
 * Builds the closure list page in code with an absolute layout. A grid holds either an empty-state
 * panel or the list, plus a busy indicator, and a floating add button sits near the bottom-right
 * corner. Visibility and commands come from bindings to the view model's Closures, IsBusy and
 * CreateClosureCommand.
 */
using Lanrobex.App.Converters;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Closures.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.ListView;

namespace Lanrobex.App.Views.Closures.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ClosureListPage : ContentPage, IAwaitablePage<ChangedEnum>
{
	private ClosureListPage closureListPage;
	private ClosureListViewModel closureListViewModel;
	private SfListView listView;
	private _FloatingActionButton floatingActionButton;

	public ClosureListPage()
	{
		InitializeComponent();
	}

	private void InitializeComponent()
	{
		closureListPage = this;
		closureListViewModel = new ClosureListViewModel();

		SetBinding(TitleProperty, Translate("ClosureList_Title"));
		HideSoftInputOnTapped = true;
		Shell.SetTabBarIsVisible(this, false);
		Shell.SetNavBarIsVisible(this, true);
		BindingContext = closureListViewModel;

		Resources.Add("PastCurrentFutureEnumToBackgroundColorConverter", new PastCurrentFutureEnumToBackgroundColorConverter());
		Resources.Add("PastCurrentFutureEnumToForegroundColorConverter", new PastCurrentFutureEnumToForegroundColorConverter());
		Resources.Add("PastCurrentFutureEnumToLabelConverter", new PastCurrentFutureEnumToLabelConverter());
		Resources.Add("BoolExpandCollapseToIconConverter", new BoolExpandCollapseToIconConverter());

		var rootLayout = new AbsoluteLayout
		{
			BackgroundColor = (Color)FindResource("BackgroundColor")
		};

		var grid = new Grid { AutomationId = "GridClosureList" };
		AbsoluteLayout.SetLayoutBounds(grid, new Rect(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(grid, AbsoluteLayoutFlags.All);

		var verticalLayoutView = new VerticalLayoutView { HorizontalOptions = LayoutOptions.Center };
		var contentLayout = new StackLayout();

		var emptyStateLayout = new StackLayout
		{
			Orientation = StackOrientation.Vertical,
			Padding = new Thickness(30, 60, 30, 30)
		};
		emptyStateLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Closures", converter: (IValueConverter)FindResource("CollectionToBoolInverseConverter")));
		emptyStateLayout.VerticalOptions = LayoutOptions.Center;

		var emptyStateImage = new Image
		{
			Aspect = Aspect.AspectFit,
			HorizontalOptions = LayoutOptions.CenterAndExpand,
			Source = LoadImage("empty_state_closures.png")
		};
		emptyStateLayout.Children.Add(emptyStateImage);

		var emptyStateTitle = new Label();
		emptyStateTitle.SetBinding(Label.TextProperty, Translate("ClosureList_EmptyStateTitle"));
		emptyStateTitle.Style = (Style)FindResource("ItemTitleLabelStyle");
		emptyStateTitle.HorizontalTextAlignment = TextAlignment.Center;
		emptyStateLayout.Children.Add(emptyStateTitle);

		var emptyStateDescription = new Label();
		emptyStateDescription.SetBinding(Label.TextProperty, Translate("ClosureList_EmptyStateDescription"));
		emptyStateDescription.Style = (Style)FindResource("ItemBodyLabelStyle");
		emptyStateDescription.HorizontalTextAlignment = TextAlignment.Center;
		emptyStateLayout.Children.Add(emptyStateDescription);

		var emptyStateButton = new Button { Margin = new Thickness(0, 20, 0, 0) };
		emptyStateButton.SetBinding(Button.TextProperty, Translate("ClosureList_EmptyStateButtonText"));
		emptyStateButton.SetBinding(Button.CommandProperty, new Binding("CreateClosureCommand"));
		emptyStateLayout.Children.Add(emptyStateButton);

		contentLayout.Children.Add(emptyStateLayout);

		listView = new SfListView();
		listView.SetBinding(SfListView.ItemsSourceProperty, new Binding("Closures"));
		listView.AutoFitMode = AutoFitMode.DynamicHeight;
		listView.SelectionMode = Syncfusion.Maui.ListView.SelectionMode.Multiple;
		listView.SetBinding(VisualElement.IsVisibleProperty, new Binding("Closures", converter: (IValueConverter)FindResource("CollectionToBoolConverter")));
		listView.HeaderTemplate = new DataTemplate(LoadHeaderTemplate);
		listView.ItemTemplate = new DataTemplate(LoadItemTemplate);
		listView.FooterTemplate = new DataTemplate(LoadFooterTemplate);
		contentLayout.Children.Add(listView);

		verticalLayoutView.AddContent = contentLayout;
		grid.Children.Add(verticalLayoutView);

		var busyIndicator = new _ActivityIndicatorView();
		busyIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
		grid.Children.Add(busyIndicator);

		rootLayout.Children.Add(grid);

		floatingActionButton = new _FloatingActionButton
		{
			Style = (Style)FindResource("FABStyle")
		};
		AbsoluteLayout.SetLayoutFlags(floatingActionButton, AbsoluteLayoutFlags.PositionProportional);
		AbsoluteLayout.SetLayoutBounds(floatingActionButton, new Rect(0.95, 0.95, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
		floatingActionButton.WidthRequest = 64;
		floatingActionButton.HeightRequest = 64;
		floatingActionButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Closures", converter: (IValueConverter)FindResource("CollectionToBoolConverter")));
		floatingActionButton.SetBinding(_FloatingActionButton.ClickedCommandProperty, new Binding("CreateClosureCommand"));
		floatingActionButton.ImageSource = LoadImage("add_white_24px.png");
		rootLayout.Children.Add(floatingActionButton);

		Content = rootLayout;
	}

	private object FindResource(string key)
	{
		// Looks in the page's own resources first, so the converters added above win over
		// application resources with the same key.
		return Resources.TryGetValue(key, out var value)
			? value
			: Microsoft.Maui.Controls.Application.Current!.Resources[key];
	}

	private static BindingBase Translate(string key)
	{
		// No service provider is passed.
		return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null!);
	}

	private static ImageSource LoadImage(string source)
	{
		return ((IMarkupExtension<ImageSource>)new ImageResourceExtension { Source = source }).ProvideValue(null!);
	}
}
