/*
 * Maps LastShownAppMemento.AppKind as an integer enum under the key named
 * TopViewModelMemento.CurrentApp.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Services.TopViewModel;

namespace Mobile.ViewModels.Services.Navigation
{
	public class LastShownAppMementoMap : ClassMap<LastShownAppMemento>
	{
		public LastShownAppMementoMap()
		{
			MapIntEnum<AppKind>(nameof(TopViewModelMemento.CurrentApp),
			                    x => x.AppKind,
			                    (t,
			                     value) => t.AppKind = value);
		}
	}
}
