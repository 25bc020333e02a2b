// Stand-in for Syncfusion.Maui.DataSource (not served here): a list view's data source and its groups. Groups are
// made for real from the source items by the group descriptors' property names; expanding a group only flips its flag.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Collections;
using System.Collections.ObjectModel;
using Syncfusion.Maui.DataSource.Extensions;

namespace Syncfusion.Maui.DataSource
{
    public class DataSource
    {
        public IEnumerable Source { get; set; }

        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();

        /// <summary>The source items grouped by the first group descriptor (none without one).</summary>
        public IReadOnlyList<GroupResult> Groups
        {
            get
            {
                var descriptor = GroupDescriptors.FirstOrDefault();
                if (descriptor is null || Source is null)
                {
                    return Array.Empty<GroupResult>();
                }

                var groups = Source.Cast<object>()
                    .GroupBy(item => descriptor.KeySelector is not null
                        ? descriptor.KeySelector(item)
                        : item?.GetType().GetProperty(descriptor.PropertyName)?.GetValue(item))
                    .Select(group => new GroupResult(group.Key, group.ToList()))
                    .ToList();

                // Keep the expanded state of groups already handed out.
                foreach (var group in groups)
                {
                    var known = knownGroups.FirstOrDefault(g => Equals(g.Key, group.Key));
                    if (known is not null)
                    {
                        group.IsExpand = known.IsExpand;
                    }
                }
                knownGroups = groups;
                return groups;
            }
        }

        private List<GroupResult> knownGroups = new List<GroupResult>();
    }

    public class GroupDescriptor
    {
        public string PropertyName { get; set; }

        public Func<object, object> KeySelector { get; set; }
    }
}

namespace Syncfusion.Maui.DataSource.Extensions
{
    /// <summary>One group of a data source: its key, its items and whether it is expanded.</summary>
    public class GroupResult
    {
        public GroupResult(object key, IList items)
        {
            Key = key;
            Items = items;
        }

        public object Key { get; }

        public IList Items { get; }

        public bool IsExpand { get; internal set; } = true;

        public void Expand() => IsExpand = true;

        public void Collapse() => IsExpand = false;
    }
}
