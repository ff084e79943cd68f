/*
 * A translated push: display texts, relative links for the default action and two other actions, a
 * group, an image URL, and account targeting.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
    public interface IPush
    {
        string Title { get; }
        string Subtitle { get; }
        string Body { get; }

        string DefaultRelativeLink { get; }

        string FirstRelativeLink { get; }
        string FirstActionTitle { get; }

        string SecondRelativeLink { get; }
        string SecondActionTitle { get; }

        /// <summary>
        /// AccountLogin is nullable, so a push can carry no account login.
        /// </summary>
        int? AccountLogin { get; }
        string PlantId { get; }

        string GroupName { get; }

        string ImageUrl { get; }

        bool ShowForSelectedAccount { get; }
    }
}
