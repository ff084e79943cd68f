/*
 * Wraps one non-null bonus transaction in a bonus view model.
 */
using JetBrains.Annotations;
using Mobile.Domain.Bonuses;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
	public interface IBonusViewModelFactory
	{
		IBonusViewModel Create([NotNull] IBonusTransaction parameter);
	}
}
