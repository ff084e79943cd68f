/*
 * Maps the three MaximumVolume tiers, Euro10K, Euro13K and Euro30K, to MobileStrings labels, and
 * throws ArgumentOutOfRangeException for any other value.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class MaximumVolumeExtensions
    {
        public static string ToText(this MaximumVolume maximumVolume)
        {
            switch (maximumVolume)
            {
                case MaximumVolume.Euro10K:
                    return MobileStrings.ProfileManagement_Euro10K;
                case MaximumVolume.Euro13K:
                    return MobileStrings.ProfileManagement_Euro13K;
                case MaximumVolume.Euro30K:
                    return MobileStrings.ProfileManagement_Euro30K;
                default:
                    throw new ArgumentOutOfRangeException(nameof(maximumVolume), maximumVolume, null);
            }
        }
    }
}
