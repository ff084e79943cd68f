using Core.GuiSettings.Model;

namespace Mobile.Domain.GuiSettings
{
    /// <summary>
    /// A settings section used when creating an account; it comes from the settings of the broker the account is created with.
    /// </summary>
    public interface ICreateAccountGuiSettings<TSection> : IGuiSettings<TSection>
        where TSection : ISettingsSection
    {
    }
}
