using Mobile.Domain.Copy.Positions;

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details
{
	/// <summary>
	/// The position the details page shows.
	/// </summary>
	public class CIdPositionDetailsPageViewModelParameters
	{
		public ICIdPosition Position { get; set; }
	}
}
