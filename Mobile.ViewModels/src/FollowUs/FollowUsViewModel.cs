/*
 * Builds one command per social network from a factory, exposes them with a localized title and an
 * analytics id, and disposes all of them together.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.FollowUs;

namespace Mobile.ViewModels.FollowUs
{
    /// <summary>
    /// The "follow us" page: one command per social network, each opening the broker's page.
    /// </summary>
    public sealed class FollowUsViewModel : ViewModel, IFollowUsViewModel
    {
        /// <summary>
        /// All five commands are created once in the constructor, so the properties never change
        /// afterward and this view model owns each command.
        /// </summary>
        public FollowUsViewModel(IFollowUsCommandFactory followUsCommandFactory)
        {
            FacebookCommand = followUsCommandFactory.CreateFacebookCommand();
            TwitterCommand = followUsCommandFactory.CreateTwitterCommand();
            InstagramCommand = followUsCommandFactory.CreateInstagramCommand();
            LinkedInCommand = followUsCommandFactory.CreateLinkedInCommand();
            TelegramCommand = followUsCommandFactory.CreateTelegramCommand();
        }

        public string Title => MobileStrings.FollowUs;

        /// <summary>
        /// The analytics id is the class name, so renaming the class changes the screen id that
        /// gets reported.
        /// </summary>
        public string AnalyticScreenId => nameof(FollowUsViewModel);

        public IFollowUsCommand FacebookCommand { get; }
        public IFollowUsCommand TwitterCommand { get; }
        public IFollowUsCommand InstagramCommand { get; }
        public IFollowUsCommand LinkedInCommand { get; }
        public IFollowUsCommand TelegramCommand { get; }

        /// <summary>
        /// Disposes every command created in the constructor. The view model should not be used
        /// after this call.
        /// </summary>
        public void Dispose()
        {
            FacebookCommand.Dispose();
            TwitterCommand.Dispose();
            InstagramCommand.Dispose();
            LinkedInCommand.Dispose();
            TelegramCommand.Dispose();
        }
    }
}
