/*
 * Five parameterless methods, each returning the follow-us address string for one named network.
 */
namespace Mobile.ViewModels.Commands.FollowUs
{
	public interface IFollowUsCommandUrlService
	{
		string GetFacebookUrl();
		string GetTwitterUrl();
		string GetTelegramUrl();
		string GetLinkedInUrl();
		string GetInstagramUrl();
	}
}
