#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Helpers;

public static class PropertyHelper
{
    #region Methods

    /// <summary>
    /// Check if the value is different from the Old Value. If it's different - Set the new value and return true, else return false
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="oldValue"></param>
    /// <param name="newValue"></param>
    /// <param name="setNewValue"></param>
    /// <returns></returns>
    public static bool SetPropertyValue<T>(T oldValue, T newValue, Action<T> setNewValue)
    {
        // The default comparer for T uses IEquatable or an overridden Equals, or else reference
        // identity. Two nulls count as equal, so nothing is set.
        if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
            return false;
        setNewValue(newValue);
        return true;
    }

    #endregion Methods
}
