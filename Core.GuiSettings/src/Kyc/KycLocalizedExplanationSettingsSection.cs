using System.Collections.Generic;
using Core.GuiSettings.Model;

namespace Core.GuiSettings.Kyc
{
    /// <summary>
    /// The KYC explanation text, per language code ("pt", "de", ...) with a default for the others.
    /// </summary>
    public class KycLocalizedExplanationSettingsSection : ISettingsSection
    {
        public string DefaultExplanation { get; set; }

        public Dictionary<string, string> LocalizedExplanations { get; set; } = new Dictionary<string, string>();
    }
}
