using Core.GuiSettings.Model;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.GuiSettings
{
    /// <summary>
    /// One section of the current broker's GUI settings, ready when the settings storage is.
    /// </summary>
    public class GuiSettings<TSection> : ReadyStatusWrapper, IGuiSettings<TSection>
        where TSection : ISettingsSection
    {
        private readonly ICIdGuiSettingsStorage _storage;

        public GuiSettings(ICIdGuiSettingsStorage storage) : base(storage)
        {
            _storage = storage;
        }

        public TSection Section => _storage.GetSection<TSection>();
    }

    /// <summary>
    /// One section of the GUI settings of the broker an account is being created with.
    /// </summary>
    public class CreateAccountGuiSettings<TSection> : ReadyStatusWrapper, ICreateAccountGuiSettings<TSection>
        where TSection : ISettingsSection
    {
        private readonly ICrossBrokerAccountCreationGuiSettingsStorage _storage;

        public CreateAccountGuiSettings(ICrossBrokerAccountCreationGuiSettingsStorage storage) : base(storage)
        {
            _storage = storage;
        }

        public TSection Section => _storage.GetSection<TSection>();
    }
}
