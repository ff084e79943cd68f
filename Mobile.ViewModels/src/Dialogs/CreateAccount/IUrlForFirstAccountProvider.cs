/*
 * Supplies non-null web addresses for creating a first demo or live account.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Dialogs.CreateAccount
{
    public interface IUrlForFirstAccountProvider
    {
	    [NotNull]
		string CreateFirstDemoAccountUrl { get; }

	    [NotNull]
		string CreateFirstLiveAccountUrl { get; }
    }
}
