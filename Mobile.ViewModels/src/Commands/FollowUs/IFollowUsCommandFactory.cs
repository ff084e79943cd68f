/*
 * Five parameterless methods, each creating the follow-us command for one named social network.
 */
namespace Mobile.ViewModels.Commands.FollowUs
{
	public interface IFollowUsCommandFactory
	{
		IFollowUsCommand CreateFacebookCommand();
		IFollowUsCommand CreateTwitterCommand();
		IFollowUsCommand CreateTelegramCommand();
		IFollowUsCommand CreateLinkedInCommand();
		IFollowUsCommand CreateInstagramCommand();
	}
}
