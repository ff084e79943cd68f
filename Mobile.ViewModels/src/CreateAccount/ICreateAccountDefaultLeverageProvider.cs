/*
 * Supplies the default leverage for a new account, which may be null.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.CreateAccount
{
	public interface ICreateAccountDefaultLeverageProvider
	{
		[CanBeNull]
		int? Leverage { get; }
	}
}
