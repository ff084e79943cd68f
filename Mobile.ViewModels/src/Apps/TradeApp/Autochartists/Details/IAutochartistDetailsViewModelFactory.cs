/*
 * Creates the details view model from an autochartist, a symbol name and a method name; every
 * input and the result are annotated NotNull.
 */
using JetBrains.Annotations;
using Mobile.Domain.Autochartist;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
	public interface IAutochartistDetailsViewModelFactory
	{
		[NotNull]
		IAutochartistDetailsViewModel Create([NotNull] IAutochartist autochartist, [NotNull] string symbolName, [NotNull] string methodName);
	}
}
