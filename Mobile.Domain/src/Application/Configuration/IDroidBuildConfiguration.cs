using System;

namespace Mobile.Domain.Application.Configuration
{
    /// <summary>
    /// Build settings that only the Android app reads.
    /// </summary>
    public interface IDroidBuildConfiguration : IBuildConfiguration
    {
        TimeSpan DefaultKeepAlivePeriod { get; }

        TimeSpan BackgroundActivityTimeout { get; }

        bool IsSilentStartEnabled { get; }

        bool ShowPrivacyPolicyOnStartScreens { get; }

        string CustomSolsatoAuthScreenThemeName { get; }
    }
}
