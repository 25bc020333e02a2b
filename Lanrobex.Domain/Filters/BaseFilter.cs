/*
 * Base of the query filters, with four inclusion flags that all default to true. Equality compares
 * every public property by reflection, so derived filters get value equality without their own
 * code.
 */
using System;
using System.Collections;
using System.Linq;

namespace Lanrobex.Domain.Filters;

public class BaseFilter
{
    public BaseFilter() { }

    /// <summary>
    /// Copies only the four flags declared here, even when the source is a derived filter.
    /// </summary>
    public BaseFilter(BaseFilter filter)
    {
        IncludeEnabled = filter.IncludeEnabled;
        IncludeDisabled = filter.IncludeDisabled;
        IncludeDeleted = filter.IncludeDeleted;
        IncludeNotDeleted = filter.IncludeNotDeleted;
    }

    public bool IncludeEnabled { get; set; } = true;
    public bool IncludeDisabled { get; set; } = true;
    public bool IncludeDeleted { get; set; } = true;
    public bool IncludeNotDeleted { get; set; } = true;

    /// <summary>
    /// Shallow copy: the clone shares list instances with the original, so editing a list in one
    /// changes the other.
    /// </summary>
    public BaseFilter Clone() => (BaseFilter)MemberwiseClone();

    // Two filters are equal when they filter the same way: same values, lists with the same items (null as empty).
    public override bool Equals(object obj)
    {
        // An exact type match is needed, so a ClientFilter never equals a plain BaseFilter with
        // the same flags.
        if (obj is null || obj.GetType() != GetType())
            return false;

        return GetType().GetProperties().All(property =>
        {
            var value = property.GetValue(this);
            var other = property.GetValue(obj);
            // The two conditions are joined by ||, so one list-valued side is enough. For example,
            // a null ClientIds against an empty list becomes two empty sequences, and the filters
            // are equal.
            if (value is IEnumerable values && value is not string || other is IEnumerable && other is not string)
                return ((value as IEnumerable)?.Cast<object>() ?? []).SequenceEqual((other as IEnumerable)?.Cast<object>() ?? []);
            return Equals(value, other);
        });
    }

    /// <summary>
    /// Hashes by type only, so filters that are equal always share a hash; every filter of one type
    /// collides.
    /// </summary>
    public override int GetHashCode() => GetType().GetHashCode();
}
