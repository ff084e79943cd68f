/*
 * Maps SponsorProductMemento to stored values under its property names: the product type goes
 * through an integer enum mapping and the id is stored as a long.
 */
using Core.Mapper.Dictionary;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
	public class SponsorProductMementoMap : Core.Mapper.Configuration.ClassMap<SponsorProductMemento>
	{
		public SponsorProductMementoMap()
		{
			MapIntEnum("SelectedProductType", (SponsorProductMemento m) => m.SelectedProductType, delegate(SponsorProductMemento m, Mobile.Domain.Invite.SponsorProducts.SponsorProductType value)
			{
				m.SelectedProductType = value;
			});
			Map("SelectedProductId", (SponsorProductMemento m) => m.SelectedProductId, delegate(SponsorProductMemento m, long value)
			{
				m.SelectedProductId = value;
			});
		}
	}
}
