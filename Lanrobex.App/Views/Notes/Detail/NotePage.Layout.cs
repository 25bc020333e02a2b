/*
 * Builds the note detail page in code. The title, editor, switches, labels and buttons are bound
 * to a NoteViewModel set as the binding context, stacked in a scrollable layout, and overlaid by a
 * busy indicator. Localized text comes from Translate bindings, and styles come from FindResource.
 * The three public methods await their work and return null.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Notes;
using Lanrobex.App.ViewModels.Notes.Detail;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;

namespace Lanrobex.App.Views.Notes.Detail;

public partial class NotePage : ContentPage, IAwaitablePage<ContentActionExEnum>
{
    #region HEADER

    #region FIELDS
    private NoteViewModel _viewModel;
    #endregion
    #endregion

    #region METHODS

    #region Public
    public async Task<ContentActionExEnum?> RemoveFromNavigationStackAsync()
    {
        await Shell.Current.Navigation.PopAsync();

        return null;
    }

    public async Task<ContentActionExEnum?> DisplayAlertAsync(string title, string message, string accept, string cancel)
    {
        await DisplayAlert(title, message, accept, cancel);

        return null;
    }

    /// <summary>
    /// Awaiting the task rethrows any exception the operation raised.
    /// </summary>
    public async Task<ContentActionExEnum?> AwaitOperation(Task operation)
    {
        await operation;

        return null;
    }
    #endregion

    #region Private
    /// <summary>
    /// The note-text converter is added to page resources before the header label looks it up. The
    /// notify switch is enabled only while the note is client-visible, and shown only while it does
    /// not exist on the server. The indicator is added to the grid last, so it draws over the
    /// scroll view.
    /// </summary>
    private void InitializeComponent()
    {
        HideSoftInputOnTapped = true;
        Shell.SetTabBarIsVisible(this, false);

        var titleConverter = new BoolToStringConverter();
        titleConverter.SetBinding(BoolToStringConverter.TrueTextProperty, Translate("Note_TitleInsert"));
        titleConverter.SetBinding(BoolToStringConverter.FalseTextProperty, Translate("Note_TitleUpdate"));
        this.SetBinding(TitleProperty, nameof(NoteViewModel.IsInsert), converter: titleConverter);

        BindingContext = new NoteViewModel();

        var noteTextConverter = new BoolToStringConverter();
        noteTextConverter.SetBinding(BoolToStringConverter.TrueTextProperty, Translate("Note_Text"));
        noteTextConverter.SetBinding(BoolToStringConverter.FalseTextProperty, Translate("Note_Text_Private"));
        Resources.Add("BoolToNoteTextConverter", noteTextConverter);

        // Quote image
        var quoteImage = new Image
        {
            Margin = new Thickness(20),
            Source = ((IMarkupExtension<ImageSource>)new ImageResourceExtension { Source = "quote_purple.png" }).ProvideValue(null),
            WidthRequest = 100,
            HeightRequest = 100,
            HorizontalOptions = LayoutOptions.Center
        };
        var imageGrid = new Grid { HorizontalOptions = LayoutOptions.Center };
        imageGrid.Children.Add(quoteImage);
        var imageContainer = new Grid();
        imageContainer.Children.Add(imageGrid);

        // Note text
        var noteHeaderLabel = new Label();
        noteHeaderLabel.SetBinding(Label.TextProperty, nameof(NoteViewModel.IsVisibleByClient), converter: (IValueConverter)FindResource("BoolToNoteTextConverter"));
        noteHeaderLabel.Style = (Style)FindResource("FieldHeaderLabelStyle");

        var noteEditor = new BorderedEditor();
        noteEditor.SetBinding(BorderedEditor.ValidatableTextProperty, nameof(NoteViewModel.Text));
        noteEditor.SetBinding(BorderedEditor.PlaceholderProperty, Translate("Note_Text_Placeholder"));

        var noteLayout = new StackLayout();
        noteLayout.Children.Add(noteHeaderLabel);
        noteLayout.Children.Add(noteEditor);

        // Visible by client
        var visibleByClientSwitch = new LabeledSwitch();
        visibleByClientSwitch.SetBinding(LabeledSwitch.IsCheckedProperty, nameof(NoteViewModel.IsVisibleByClient));
        visibleByClientSwitch.SetValue(LabeledSwitch.FormattedTextProperty, CreateFormattedText(null, "Note_VisibleByClient", "Note_VisibleByClient_Description"));

        // Notify client by email
        var notifyClientSwitch = new LabeledSwitch();
        notifyClientSwitch.SetBinding(LabeledSwitch.IsCheckedProperty, nameof(NoteViewModel.NotifyClientByEmail));
        notifyClientSwitch.SetBinding(VisualElement.IsEnabledProperty, nameof(NoteViewModel.IsVisibleByClient));
        notifyClientSwitch.SetBinding(VisualElement.IsVisibleProperty, nameof(NoteViewModel.ExistsOnServer), converter: (IValueConverter)FindResource("InverseBoolConverter"));
        notifyClientSwitch.SetValue(LabeledSwitch.FormattedTextProperty, CreateFormattedText("✉", "Note_NotifyClientByEmail", "Note_NotifyClientByEmail_Description"));

        // Client already notified
        var alreadyNotifiedLabel = new Label();
        alreadyNotifiedLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(NoteViewModel.ClientAlreadyNotifiedByEmail));
        alreadyNotifiedLabel.FormattedText = CreateFormattedText("✉", "Note_ClientAlreadyNotifiedByEmail", "Note_ClientAlreadyNotifiedByEmail_Description");

        // Reminder
        var remindedSwitch = new LabeledSwitch();
        remindedSwitch.SetBinding(LabeledSwitch.IsCheckedProperty, nameof(NoteViewModel.IsReminded));
        remindedSwitch.SetValue(LabeledSwitch.FormattedTextProperty, CreateFormattedText("\uF0A2", "Note_IsReminded", "Note_IsReminded_Description"));

        // Read by client
        var readByClientLabel = new Label();
        readByClientLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(NoteViewModel.IsReadByClient));
        readByClientLabel.FormattedText = CreateFormattedText("✓", "Note_ReadByClient", "Note_ReadByClient_Description");

        // Save
        var saveButton = new Button();
        saveButton.SetBinding(Button.TextProperty, Translate("Generic_Save"));
        saveButton.SetBinding(Button.CommandProperty, nameof(NoteViewModel.SaveCommand));
        saveButton.Margin = new Thickness(0, 10, 0, 0);

        var detailLayout = new StackLayout { Spacing = 20 };
        detailLayout.Children.Add(imageContainer);
        detailLayout.Children.Add(noteLayout);
        detailLayout.Children.Add(visibleByClientSwitch);
        detailLayout.Children.Add(notifyClientSwitch);
        detailLayout.Children.Add(alreadyNotifiedLabel);
        detailLayout.Children.Add(remindedSwitch);
        detailLayout.Children.Add(readByClientLabel);
        detailLayout.Children.Add(saveButton);

        var detailCategory = new CategoryView { InnerContent = detailLayout };

        // Actions
        var actionsCategory = new CategoryView();
        actionsCategory.SetBinding(CategoryView.TitleProperty, Translate("Generic_Separator_Actions"));
        actionsCategory.SetBinding(VisualElement.IsVisibleProperty, nameof(NoteViewModel.ShowActions));

        var deleteButton = new Button();
        deleteButton.SetBinding(Button.TextProperty, Translate("Generic_Delete"));
        deleteButton.Style = (Style)FindResource("ButtonDanger");
        deleteButton.SetBinding(Button.CommandProperty, nameof(NoteViewModel.DeleteCommand));

        var actionsLayout = new StackLayout { Spacing = 20 };
        actionsLayout.Children.Add(deleteButton);
        actionsCategory.InnerContent = actionsLayout;

        var contentLayout = new StackLayout { Spacing = 20 };
        contentLayout.Children.Add(detailCategory);
        contentLayout.Children.Add(actionsCategory);

        var scrollableLayout = new VerticalScrollableLayoutView
        {
            BackgroundColorGrid = (Color)FindResource("BackgroundColorDark")
        };
        scrollableLayout.SetValue(VerticalScrollableLayoutView.InternalPaddingProperty, new Thickness(0, 20, 0, 20));
        scrollableLayout.AddContent = contentLayout;

        var activityIndicator = new _ActivityIndicatorView();
        activityIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(NoteViewModel.IsBusy));

        var rootGrid = new Grid();
        rootGrid.Children.Add(scrollableLayout);
        rootGrid.Children.Add(activityIndicator);

        Content = rootGrid;
    }

    private FormattedString CreateFormattedText(string icon, string titleKey, string descriptionKey)
    {
        var formattedText = new FormattedString();

        // A null icon, as for the visible-by-client switch, yields only title, line break and
        // description.
        if (icon != null)
        {
            formattedText.Spans.Add(new Span { Text = icon, FontFamily = "FA-S" });
            formattedText.Spans.Add(new Span { Text = " " });
        }

        var titleSpan = new Span();
        titleSpan.SetBinding(Span.TextProperty, Translate(titleKey));
        titleSpan.FontSize = (double)FindResource("MediumSize");
        formattedText.Spans.Add(titleSpan);

        formattedText.Spans.Add(new Span { Text = Environment.NewLine });

        var descriptionSpan = new Span();
        descriptionSpan.SetBinding(Span.TextProperty, Translate(descriptionKey));
        descriptionSpan.FontSize = (double)FindResource("LittleSize");
        descriptionSpan.Style = (Style)FindResource("LittleSpanStyle");
        formattedText.Spans.Add(descriptionSpan);

        return formattedText;
    }

    private static BindingBase Translate(string key)
    {
        IMarkupExtension<BindingBase> extension = new TranslateExtension { Text = key };

        return extension.ProvideValue(null);
    }

    /// <summary>
    /// Page resources take precedence, so a key defined here shadows the application-wide one.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        return Microsoft.Maui.Controls.Application.Current.Resources[key];
    }
    #endregion
    #endregion
}
