/*
 * Maps each domain enum value to a display string read from the Resources_Strings resource class,
 * with one GetLabel extension per enum type plus a client-type variant for membership status.
 * Every switch lists the values it knows and throws NotImplementedException for anything else, so
 * an unlisted value such as an integer cast to the enum fails loudly instead of yielding a blank
 * label. Nullable overloads return a caller-supplied nullText for null, which defaults to the
 * empty string. The civility and gender non-nullable overloads route through their nullable twins,
 * while origin goes the other way.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Extensions;

public static class EnumLabelExtensions
{
    // Role
    public static string GetLabel(this RoleEnum role)
    {
        // A switch expression evaluates only the matching arm, so only the chosen resource
        // property is read; for example, (RoleEnum)99 reaches the discard arm and throws.
        string label = role switch
        {
            RoleEnum.Administrator => Resources.Resources_Strings.Role_Administrator,
            RoleEnum.Trainer => Resources.Resources_Strings.Role_Trainer,
            RoleEnum.Client => Resources.Resources_Strings.Role_Client,
            _ => throw new System.NotImplementedException($"Unexpected Role '{role}'")
        };
        return label;
    }

    // Environment
    public static string GetLabel(this EnvironmentEnum environment)
    {
        // Three environments are mapped; any other value, including a member added to the enum
        // later, throws rather than returning an empty label.
        string label = environment switch
        {
            EnvironmentEnum.Test => Resources.Resources_Strings.Environment_Test,
            EnvironmentEnum.Development => Resources.Resources_Strings.Environment_Development,
            EnvironmentEnum.Production => Resources.Resources_Strings.Environment_Production,
            _ => throw new System.NotImplementedException($"Unexpected environment '{environment}'")
        };
        return label;
    }

    // Subscription
    public static string GetLabel(this SubscriptionLanrobexLevelEnum subscriptionLevel)
    {
        // PRO is the only level with a label, so every other value of
        // SubscriptionLanrobexLevelEnum throws here.
        string label =
            subscriptionLevel switch
            {
                SubscriptionLanrobexLevelEnum.PRO => Resources.Resources_Strings.SubscriptionLevel_Pro,
                _ => throw new System.NotImplementedException($"Unexpected subscription level '{subscriptionLevel}'")
            };
        return label;
    }

    /// <summary>
    /// Seven statuses are mapped, each to its own SubscriptionStatus_ resource; a status not listed
    /// below throws NotImplementedException.
    /// </summary>
    public static string GetLabel(this SubscriptionLanrobexStatusEnum subscriptionStatus)
    {
        string label =
            subscriptionStatus switch
            {
                SubscriptionLanrobexStatusEnum.Active => Resources.Resources_Strings.SubscriptionStatus_Active,
                SubscriptionLanrobexStatusEnum.PastDue => Resources.Resources_Strings.SubscriptionStatus_PastDue,
                SubscriptionLanrobexStatusEnum.Unpaid => Resources.Resources_Strings.SubscriptionStatus_Unpaid,
                SubscriptionLanrobexStatusEnum.Canceled => Resources.Resources_Strings.SubscriptionStatus_Canceled,
                SubscriptionLanrobexStatusEnum.Incomplete => Resources.Resources_Strings.SubscriptionStatus_Incomplete,
                SubscriptionLanrobexStatusEnum.IncompleteExpired =>
                    Resources.Resources_Strings.SubscriptionStatus_IncompleteExpired,
                SubscriptionLanrobexStatusEnum.Trialing => Resources.Resources_Strings.SubscriptionStatus_Trialing,
                _ => throw new System.NotImplementedException($"Unexpected subscription status '{subscriptionStatus}'"),
            };
        return label;
    }

    // Civility
    public static string GetLabel(this CivilityEnum civility)
    {
        // Converting to the nullable type makes the null branch unreachable, so the empty string
        // passed is never used and the switch in the nullable overload stays the only civility
        // mapping.
        return GetLabel((CivilityEnum?)civility, string.Empty);
    }

    /// <summary>
    /// nullText is returned only for null; for example, GetLabel((CivilityEnum?)null, "-") returns
    /// "-", while a defined non-null value still goes through the switch and can throw.
    /// </summary>
    public static string GetLabel(this CivilityEnum? civility, string nullText = "")
    {
        string label =
            civility is null
                ? nullText
                : civility.Value switch
                {
                    CivilityEnum.Mr => Resources.Resources_Strings.Civility_Mr,
                    CivilityEnum.Ms => Resources.Resources_Strings.Civility_Ms,
                    _ => throw new System.NotImplementedException($"Unexpected civility '{civility}'")
                };
        return label;
    }

    // Gender
    public static string GetLabel(this GenderEnum gender)
    {
        // Same pattern as civility: the value is wrapped as nullable so the mapping lives in the
        // nullable overload below, and the empty nullText is never reached.
        return GetLabel((GenderEnum?)gender, string.Empty);
    }

    /// <summary>
    /// Male and Female are the only mapped values; a null gender yields nullText, which is the
    /// empty string unless the caller passes another.
    /// </summary>
    public static string GetLabel(this GenderEnum? gender, string nullText = "")
    {
        string label =
            gender is null
                ? nullText
                : gender.Value switch
                {
                    GenderEnum.Male => Resources.Resources_Strings.Gender_Male,
                    GenderEnum.Female => Resources.Resources_Strings.Gender_Female,
                    _ => throw new System.NotImplementedException($"Unexpected gender '{gender}'")
                };
        return label;
    }

    // Origin
    public static string GetLabel(this OriginEnum? origin, string nullText = "")
    {
        // Null returns nullText; otherwise the value is unwrapped and handed to the non-nullable
        // overload, which holds the only origin mapping.
        return origin switch
        {
            null => nullText,
            _ => GetLabel(origin.Value)
        };
    }

    /// <summary>
    /// Four origins are mapped, and the nullable overload above also ends up here for every
    /// non-null input.
    /// </summary>
    public static string GetLabel(this OriginEnum origin)
    {
        string label = origin switch
        {
            OriginEnum.Association => Resources.Resources_Strings.Origin_Association,
            OriginEnum.Breeder => Resources.Resources_Strings.Origin_Breeder,
            OriginEnum.Individual => Resources.Resources_Strings.Origin_Individual,
            OriginEnum.Other => Resources.Resources_Strings.Origin_Other,
            _ => throw new System.NotImplementedException($"Unexpected origin '{origin}'")
        };
        return label;
    }

    // ReservationChannel
    public static string GetLabel(this ReservationChannelEnum? reservationChannel, string nullText = "")
    {
        // No non-nullable overload exists for this enum, but a plain ReservationChannelEnum
        // converts implicitly to the nullable type, so callers with a value still land here and
        // null never reaches the switch.
        string label =
            reservationChannel is null
                ? nullText
                : reservationChannel.Value switch
                {
                    ReservationChannelEnum.ClientWebPortal =>
                        Resources.Resources_Strings.ReservationChannel_ClientWebPortal,
                    ReservationChannelEnum.DogTrainerApp =>
                        Resources.Resources_Strings.ReservationChannel_DogTrainerApp,
                    _ => throw new System.NotImplementedException(
                        $"Unexpected reservationChannel '{reservationChannel}'")
                };
        return label;
    }

    // Membership
    public static string GetLabel(this MembershipStatusEnum membershipStatus, string? noMembershipText = null)
    {
        // noMembershipText replaces only the NoMembership label, and ?? falls back only on null:
        // passing "" gives an empty label, while leaving it null uses the
        // MembershipStatus_NoMembership resource.
        string label = membershipStatus switch
        {
            MembershipStatusEnum.Completed => Resources.Resources_Strings.MembershipStatus_Completed,
            MembershipStatusEnum.Suspended => Resources.Resources_Strings.MembershipStatus_Suspended,
            MembershipStatusEnum.Ongoing => Resources.Resources_Strings.MembershipStatus_Ongoing,
            MembershipStatusEnum.NoMembership =>
                noMembershipText ?? Resources.Resources_Strings.MembershipStatus_NoMembership,
            _ => throw new System.NotImplementedException($"Unexpected MembershipStatusEnum '{membershipStatus}'")
        };
        return label;
    }

    /// <summary>
    /// The same four statuses as GetLabel, mapped to the AsClientType resource keys instead, with
    /// the same rule that noMembershipText overrides only NoMembership and only when it is not
    /// null.
    /// </summary>
    public static string GetLabelAsClientType(this MembershipStatusEnum membershipStatus,
        string? noMembershipText = null)
    {
        string label = membershipStatus switch
        {
            MembershipStatusEnum.Completed => Resources.Resources_Strings.MembershipStatus_AsClientType_Completed,
            MembershipStatusEnum.Suspended => Resources.Resources_Strings.MembershipStatus_AsClientType_Suspended,
            MembershipStatusEnum.Ongoing => Resources.Resources_Strings.MembershipStatus_AsClientType_Ongoing,
            MembershipStatusEnum.NoMembership =>
                noMembershipText ?? Resources.Resources_Strings.MembershipStatus_AsClientType_NoMembership,
            _ => throw new System.NotImplementedException($"Unexpected MembershipStatusEnum '{membershipStatus}'")
        };
        return label;
    }

    // Periodicity
    public static string GetLabel(this PeriodicityEnum periodicityEnum)
    {
        // Fifteen periodicities are mapped one-to-one to Periodicity_ resources; any value missing
        // from this list throws.
        string label = periodicityEnum switch
        {
            PeriodicityEnum.EachWeek => Resources.Resources_Strings.Periodicity_EachWeek,
            PeriodicityEnum.Each2Weeks => Resources.Resources_Strings.Periodicity_Each2Weeks,
            PeriodicityEnum.Each3Weeks => Resources.Resources_Strings.Periodicity_Each3Weeks,
            PeriodicityEnum.Each4Weeks => Resources.Resources_Strings.Periodicity_Each4Weeks,
            PeriodicityEnum.Each5Weeks => Resources.Resources_Strings.Periodicity_Each5Weeks,
            PeriodicityEnum.Each6Weeks => Resources.Resources_Strings.Periodicity_Each6Weeks,
            PeriodicityEnum.Each7Weeks => Resources.Resources_Strings.Periodicity_Each7Weeks,
            PeriodicityEnum.Each8Weeks => Resources.Resources_Strings.Periodicity_Each8Weeks,
            PeriodicityEnum.EachMonth => Resources.Resources_Strings.Periodicity_EachMonth,
            PeriodicityEnum.Each2Months => Resources.Resources_Strings.Periodicity_Each2Months,
            PeriodicityEnum.Each3Months => Resources.Resources_Strings.Periodicity_Each3Months,
            PeriodicityEnum.Each4Months => Resources.Resources_Strings.Periodicity_Each4Months,
            PeriodicityEnum.Each6Months => Resources.Resources_Strings.Periodicity_Each6Months,
            PeriodicityEnum.Each9Months => Resources.Resources_Strings.Periodicity_Each9Months,
            PeriodicityEnum.Each12Months => Resources.Resources_Strings.Periodicity_Each12Months,
            _ => throw new System.NotImplementedException($"Unexpected PeriodicityEnum '{periodicityEnum}'")
        };
        return label;
    }

    public static string GetLabel(this SubPeriodicityMonthEnum subPeriodicityMonthEnum)
    {
        // Three month sub-periodicities are mapped; any other value throws with the enum value in
        // the message.
        string label = subPeriodicityMonthEnum switch
        {
            SubPeriodicityMonthEnum.XOfMonth => Resources.Resources_Strings.SubPeriodicityMonth_XOfMonth,
            SubPeriodicityMonthEnum.FirstOfMonth => Resources.Resources_Strings.SubPeriodicityMonth_FirstOfMonth,
            SubPeriodicityMonthEnum.LastOfMonth => Resources.Resources_Strings.SubPeriodicityMonth_LastOfMonth,
            _ => throw new System.NotImplementedException(
                $"Unexpected SubPeriodicityMonthEnum '{subPeriodicityMonthEnum}'")
        };
        return label;
    }

    // Culture
    public static string GetLabel(this CultureEnum culture)
    {
        // The enum members are the lowercase codes fr and en, and each maps to its Culture_Label_
        // resource.
        string label = culture switch
        {
            CultureEnum.fr => Resources.Resources_Strings.Culture_Label_Fr,
            CultureEnum.en => Resources.Resources_Strings.Culture_Label_En,
            _ => throw new System.NotImplementedException($"Unexpected CultureEnum '{culture}'")
        };
        return label;
    }

    // AccountActivationState
    public static string GetLabel(this AccountActivationStateEnum accountActivationState)
    {
        // All three activation states have labels, CannotActivate included; any other value
        // throws.
        string label = accountActivationState switch
        {
            AccountActivationStateEnum.Activated => Resources.Resources_Strings.AccountActivationState_Activated,
            AccountActivationStateEnum.NotActivated => Resources.Resources_Strings.AccountActivationState_NotActivated,
            AccountActivationStateEnum.CannotActivate => Resources.Resources_Strings
                .AccountActivationState_CannotActivate,
            _ => throw new System.NotImplementedException(
                $"Unexpected AccountActivationStateEnum '{accountActivationState}'")
        };
        return label;
    }

    // ArticleHeaderType
    public static string GetLabel(this ArticleHeaderTypeEnum headerType)
    {
        // None has its own resource label, so a missing header is shown as text rather than as an
        // empty string.
        string label =
            headerType switch
            {
                ArticleHeaderTypeEnum.Image => Resources.Resources_Strings.EditArticle_HeaderType_Image,
                ArticleHeaderTypeEnum.Video => Resources.Resources_Strings.EditArticle_HeaderType_Video,
                ArticleHeaderTypeEnum.None => Resources.Resources_Strings.EditArticle_HeaderType_None,
                _ => throw new System.NotImplementedException($"Unexpected ArticleHeaderTypeEnum '{headerType}'")
            };
        return label;
    }

    // PastCurrentFuture
    public static string GetLabel(this PastCurrentFutureEnum pastCurrentFuture)
    {
        // Past, Current and Future are each mapped to a PastCurrentFuture_Label_ resource; any
        // other value throws.
        string label =
            pastCurrentFuture switch
            {
                PastCurrentFutureEnum.Past => Resources.Resources_Strings.PastCurrentFuture_Label_Past,
                PastCurrentFutureEnum.Current => Resources.Resources_Strings.PastCurrentFuture_Label_Current,
                PastCurrentFutureEnum.Future => Resources.Resources_Strings.PastCurrentFuture_Label_Future,
                _ => throw new System.NotImplementedException(
                    $"Unexpected PastCurrentFutureEnum '{pastCurrentFuture}'")
            };
        return label;
    }
}
