using JetBrains.Annotations;

namespace Mobile.ViewModels.CreateAccount.Live
{
	/// <summary>
	/// The input format is set by the implementation, and callers must handle a null result.
	/// </summary>
	public interface IAccountLeverageParser
	{
		/// <summary>
		/// Returns null (without throwing exception) if fails.
		/// </summary>
		[CanBeNull]
		int? TryParse([NotNull] string accountLeverage);
	}
}
