/*
 * Orders activity names by keyword categories read from localized resource strings, each split on
 * semicolons with empty entries dropped. Names containing a choice keyword sort after all others;
 * within each of those two groups, names rank group, then individual, then walk, then anything
 * else; remaining ties fall back to a culture-aware, case-insensitive text comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrobex.App.Services.DummyData;

public class GroupIndividualWalkActivityNameComparer : IComparer<string>
{
    string[] walkKeywords;
    string[] individualKeywords;
    string[] groupKeywords;
    string[] choiceKeywords;

    public GroupIndividualWalkActivityNameComparer()
    {
        groupKeywords = (Lanrobex.Application.Resources.Resources_Strings.Comparer_GroupKeyword)
            .Split(";", StringSplitOptions.RemoveEmptyEntries);
        individualKeywords = (Lanrobex.Application.Resources.Resources_Strings.Comparer_IndividualKeyword)
            .Split(";", StringSplitOptions.RemoveEmptyEntries);
        walkKeywords = (Lanrobex.Application.Resources.Resources_Strings.Comparer_WalkKeyword)
            .Split(";", StringSplitOptions.RemoveEmptyEntries);
        choiceKeywords = (Lanrobex.Application.Resources.Resources_Strings.Comparer_ChoiceKeyword)
            .Split(";", StringSplitOptions.RemoveEmptyEntries);
    }

    public int Compare(string x, string y)
    {
        // The primary key decides first; the sub-priority only breaks its ties, and the plain text
        // only breaks ties of both.
        var priorityX = GetPriority(x);
        var priorityY = GetPriority(y);

        if (priorityX != priorityY)
        {
            return priorityX.CompareTo(priorityY);
        }

        var subPriorityX = GetSubPriority(x);
        var subPriorityY = GetSubPriority(y);

        if (subPriorityX != subPriorityY)
        {
            return subPriorityX.CompareTo(subPriorityY);
        }

        return string.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);
    }

    private int GetPriority(string value)
    {
        if (ContainsAny(value, choiceKeywords))
        {
            return 1;
        }

        return 0;
    }

    private int GetSubPriority(string value)
    {
        // Checks run in this order, so a name containing both a group and a walk keyword ranks as
        // group (0).
        if (ContainsAny(value, groupKeywords))
        {
            return 0;
        }
        if(ContainsAny(value, individualKeywords))
        {
            return 1;
        }
        if (ContainsAny(value, walkKeywords))
        {
            return 2;
        }

        return 3;
    }

    private bool ContainsAny(string input, string[] keywords)
    {
        // Matches keywords as substrings, ignoring case ordinally; an empty keyword list never
        // matches.
        return keywords.Any(keyword =>
            input.Contains(keyword, StringComparison.OrdinalIgnoreCase));
    }
}
