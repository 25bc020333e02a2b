/*
 * Gives a compiled XAML content view a scrollable content area and a background colour that can be
 * bound. Children declared inside it in XAML go through AddContent into the ContentContainer
 * element. The background colour defaults to the "BackgroundColor" app resource, and the inner
 * padding defaults to 20.
 */
namespace Lanrobex.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ContentProperty(nameof(AddContent))] 
    public partial class VerticalScrollableLayoutView : ContentView
    {
        public static readonly BindableProperty BackgroundColorGridProperty = BindableProperty.Create(nameof(BackgroundColorGrid), typeof(Color), typeof(VerticalScrollableLayoutView), 
            defaultValueCreator: (bindable) =>  { 
                // The creator runs for each instance, so the resource lookup happens per view
                // instead of once when the static field initializes.
                return App.CurrentApp.GetColorFromRessource("BackgroundColor"); }, 
                defaultBindingMode: BindingMode.OneWay);

        public Color BackgroundColorGrid
        {
            get { return (Color)GetValue(BackgroundColorGridProperty); }
            set { SetValue(BackgroundColorGridProperty, value); }
        }

        /// <summary>
        /// The default Thickness(20) applies 20 to all four sides.
        /// </summary>
        public static readonly BindableProperty InternalPaddingProperty = BindableProperty.Create(nameof(InternalPadding), typeof(Thickness), typeof(VerticalScrollableLayoutView), new Thickness(20));
        public Thickness InternalPadding
        {
            get => (Thickness)GetValue(InternalPaddingProperty);
            set => SetValue(InternalPaddingProperty, value);
        }

        public View AddContent
        {
            // This is not a bindable property, so ContentContainer must already exist from
            // InitializeComponent before the value is set.
            set => ContentContainer.Content = value;
            get => ContentContainer.Content;
        }

        public VerticalScrollableLayoutView()
        {
            InitializeComponent();
        }
    }
}
