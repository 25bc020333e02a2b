/*
 * Attribute giving an enum member the string code that GetDbCode returns.
 */
using System;

namespace Lanrobex.Domain.Enum;

public class DbCodeAttribute : Attribute
{
    public string DbCode { get; private set; }

    public DbCodeAttribute(string dbCode)
    {
        DbCode = dbCode;
    }
}
