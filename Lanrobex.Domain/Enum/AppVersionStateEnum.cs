/*
 * App version states whose database codes come from the constants class below, so the same strings
 * serve both in attributes and in ordinary code.
 */
using Lanrobex.Domain.Exceptions;

namespace Lanrobex.Domain.Enum;

public enum AppVersionStateEnum
{
    [DbCode(AppVersionStateConstants.StateKey_UpdateRecommended)]
    UpdateRecommended,

    [DbCode(AppVersionStateConstants.StateKey_UpdateRecommended_WithWarning)]
    UpdateRecommended_WithWarning,

    [DbCode(AppVersionStateConstants.StateKey_NotSupportedAnymore)]
    NotSupportedAnymore,

    [DbCode(AppVersionStateConstants.StateKey_UpToDate)]
    UpToDate,
}

public static class AppVersionStateConstants
{
    public const string StateKey_UpdateRecommended = "UpdateRecommended";
    public const string StateKey_UpdateRecommended_WithWarning = "UpdateRecommended_WithWarning";
    public const string StateKey_NotSupportedAnymore = "NotSupportedAnymore";
    /// <summary>
    /// The stored key differs from the member name UpToDate, so ConvertFromDbCode needs this exact
    /// string.
    /// </summary>
    public const string StateKey_UpToDate = "VersionIsUpToDate";
}
