/*
 * Multi-binding converter that caps an avatar list for display. Lists within the limit pass
 * through unchanged. Longer lists keep limit minus one avatars and end with an int count of the
 * hidden ones.
 */
using Lanrobex.App.ViewModels.Shared;
using System.Globalization;

namespace Lanrobex.App.Converters;

public class AvatarMultiBindConverter : IMultiValueConverter
{
    public object? Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
    {    
        // The limit defaults to 5 and can be overridden by the parameter as an int or a numeric
        // string; a non-numeric string makes int.Parse throw.
        int maxAvatar = 5;
        if (parameter is int b)
            maxAvatar = b;
        else if (parameter is string s)
           maxAvatar = int.Parse(s);
            
        // Only the first bound value is inspected: its list is returned if it is an avatar
        // collection, otherwise null.
        foreach (var value in values)
        {
            if (value is IEnumerable<AvatarItemViewModel> avatarItems)
            {
                var listAvatarItems = new List<object?>();

                if (avatarItems.Count() <= maxAvatar)
                {   
                    listAvatarItems.AddRange(avatarItems);
                }
                else
                {
                    // Example with limit 5 and 8 avatars: the first 4 are kept and the count 4 is
                    // appended, giving 5 entries.
                    listAvatarItems.AddRange([.. avatarItems.Take(maxAvatar - 1)]);
                    listAvatarItems.Add(avatarItems.Count() - (maxAvatar - 1));                  
                }           
                              
                return listAvatarItems;
            }             
            else
            {
                return null;
            }
        }
        return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
