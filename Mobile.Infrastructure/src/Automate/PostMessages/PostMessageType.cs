/*
 * Kinds of post message. AlgoShare is the zero default, not Unknown, which is last.
 */
namespace Mobile.Infrastructure.Automate.PostMessages
{
	public enum PostMessageType
	{
		AlgoShare = 0,
		AlgoHelp = 1,
		AlgoOpenProfile = 2,
		AlgoCreateLiveAccount = 3,
		InviteOpenAlgo = 4,
		Unknown = 5
	}
}
