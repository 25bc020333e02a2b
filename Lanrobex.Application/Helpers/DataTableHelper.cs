/*
 * Maps a C# null to DBNull.Value for DataTable cells, and passes every other value through
 * unchanged.
 */
using System;

namespace Lanrobex.Application.Helpers
{
    public static class DataTableHelper
    {
        public static object HandleDbNull(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            return value;
        }
    }
}
