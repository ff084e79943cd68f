/*
 * Maps the memento's FilterTypes flags for persistence, using an enum-to-int converter for the
 * stored value.
 */
using Core.Mapper;
using Core.Mapper.Converters;
using Core.Mapper.Configuration;
using Mobile.Domain.Copy.Followers.Filter;

namespace Mobile.Infrastructure.Copy.Followers.Filter
{
	public class FollowersFilterMementoMap : ClassMap<FollowersFilterMemento>
	{
		public FollowersFilterMementoMap()
		{
			Map(m => m.FilterTypes, 
				m => m.FilterTypes)
				.UseTypeConverter<EnumToIntConverter<FollowersFilterType>>();
		}
	}
}
