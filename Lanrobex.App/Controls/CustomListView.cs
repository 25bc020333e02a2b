/*
 * Turns each item tap into ItemTappedCommand, with the tapped item as the parameter. It executes
 * only when the command is set and CanExecute returns true for that item.
 */
using System.Windows.Input;

namespace Lanrobex.App.Controls;

/// <summary>
/// A list view executing ItemTappedCommand with the tapped item.
/// </summary>
public class CustomListView : ListView
{
    public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(CustomListView));

    public ICommand ItemTappedCommand
    {
        get => (ICommand)GetValue(ItemTappedCommandProperty);
        set => SetValue(ItemTappedCommandProperty, value);
    }

    public CustomListView()
    {
        ItemTapped += (sender, e) =>
        {
            if (ItemTappedCommand?.CanExecute(e.Item) == true)
                ItemTappedCommand.Execute(e.Item);
        };
    }
}
