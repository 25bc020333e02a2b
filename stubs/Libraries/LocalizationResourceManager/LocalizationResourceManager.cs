// Stand-in for LocalizationResourceManager.Maui (not served here): the resource managers registered through
// UseLocalizationResourceManager (the app's Resources_Strings) answer LocalizationResourceManager.Current[key]
// in the current UI culture, and TranslateExtension gives a one-way binding to that value, as {Translate Key} does.
// A key no resource holds reads as the key itself. This stand-in never switches culture, so there is no latest
// culture to restore.
using System.Globalization;
using System.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Hosting;

namespace LocalizationResourceManager.Maui
{
    public interface ILocalizationSettings
    {
        ILocalizationSettings AddResource(ResourceManager resource);

        ILocalizationSettings RestoreLatestCulture(bool restore);
    }

    public class LocalizationResourceManager : ILocalizationSettings
    {
        static readonly Lazy<LocalizationResourceManager> current = new(() => new LocalizationResourceManager());

        readonly List<ResourceManager> resources = new();

        public static LocalizationResourceManager Current => current.Value;

        public string this[string text]
        {
            get
            {
                foreach (var resource in resources)
                {
                    var value = resource.GetString(text, CultureInfo.CurrentUICulture);
                    if (value != null)
                        return value;
                }
                return text;
            }
        }

        ILocalizationSettings ILocalizationSettings.AddResource(ResourceManager resource)
        {
            if (!resources.Contains(resource))
                resources.Add(resource);
            return this;
        }

        ILocalizationSettings ILocalizationSettings.RestoreLatestCulture(bool restore) => this;
    }

    public class TranslateExtension : IMarkupExtension<BindingBase>
    {
        public string Text { get; set; }

        public string StringFormat { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider) => new Binding
        {
            Mode = BindingMode.OneWay,
            Path = $"[{Text}]",
            Source = LocalizationResourceManager.Current,
            StringFormat = StringFormat,
        };

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    public static class MauiAppBuilderExtensions
    {
        public static MauiAppBuilder UseLocalizationResourceManager(this MauiAppBuilder builder, Action<ILocalizationSettings> settings)
        {
            settings?.Invoke(LocalizationResourceManager.Current);
            return builder;
        }
    }
}
