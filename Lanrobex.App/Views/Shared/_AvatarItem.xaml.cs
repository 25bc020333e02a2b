/*
 * Avatar view exposing two bindable doubles, Size (default 64) and FontSize (default 17). A change
 * to either raises PropertyChanged under the CLR property name. The constructor replaces the
 * FontSize default with the app's MediumSize resource value before the XAML loads.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.Views.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class _AvatarItem
    {
        /// <summary>
        /// The change callback raises PropertyChanged as Size, so bindings on that CLR name
        /// refresh.
        /// </summary>
        public static readonly BindableProperty SizeProperty = BindableProperty.Create(
            nameof(SizeProperty), typeof(double), typeof(_AvatarItem), 64d, propertyChanged: (bindable, oldValue, newValue) => ((_AvatarItem)bindable).OnPropertyChanged(nameof(Size)));
        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
            nameof(FontSizeProperty), typeof(double), typeof(_AvatarItem), 17d, propertyChanged: (bindable, oldValue, newValue) => ((_AvatarItem)bindable).OnPropertyChanged(nameof(FontSize)));
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public _AvatarItem()
        {
            // Assigned before InitializeComponent. Values a parent sets in markup are applied
            // after construction, so they still override it.
            FontSize = App.CurrentApp.GetFontSizeFromRessource("MediumSize");
            InitializeComponent();
        }
    }
}
