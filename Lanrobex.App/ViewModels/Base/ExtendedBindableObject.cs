/*
 * Base for bindable objects whose properties raise change notification only when a new value
 * differs from the stored one.
 */
using System.Runtime.CompilerServices;

namespace Lanrobex.App.ViewModels.Base;

public abstract class ExtendedBindableObject : BindableObject
{
    protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "",
        Action onChanged = null)
    {
        // Equal values return false with no callback and no PropertyChanged event.
        if (EqualityComparer<T>.Default.Equals(backingStore, value))
            return false;

        backingStore = value;

        // The callback runs after the store is updated but before listeners are notified.
        if (onChanged != null)
            onChanged();

        OnPropertyChanged(propertyName);

        return true;
    }
}
