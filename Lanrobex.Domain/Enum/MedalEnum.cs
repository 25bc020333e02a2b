/*
 * Medal ranks with Gold at 1 and Unranked at 0, plus Next, which steps one rank down: Gold,
 * Silver, Bronze, then Unranked, which stays Unranked.
 */
using System;

namespace Lanrobex.Domain.Enum;

public enum MedalEnum
{
    Gold = 1,
    Silver,
    Bronze,
    Unranked = 0
}

public static class MedalExtension
{
    public static MedalEnum Next(this MedalEnum medal)
    {
        switch (medal)
        {
            case MedalEnum.Gold:
                return MedalEnum.Silver;

            case MedalEnum.Silver:
                return MedalEnum.Bronze;

            case MedalEnum.Bronze:
                return MedalEnum.Unranked;

            case MedalEnum.Unranked:
                return MedalEnum.Unranked;

            // Only values outside the four members, e.g. (MedalEnum)9, reach here and throw.
            default:
                throw new NotImplementedException($"Unexpected medal '{medal}'");
        }
    }
}
