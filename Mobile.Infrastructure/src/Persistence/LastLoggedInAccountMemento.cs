using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence
{
	/// <summary>
	/// Persisted id of the trader account that was logged in last.
	/// </summary>
	public class LastLoggedInAccountMemento : IRootMemento
	{
		public long? TraderAccountId { get; set; }
	}

	public class LastLoggedInAccountMementoMap : ClassMap<LastLoggedInAccountMemento>
	{
		public LastLoggedInAccountMementoMap()
		{
			Map(nameof(LastLoggedInAccountMemento.TraderAccountId), m => m.TraderAccountId, (m, value) => m.TraderAccountId = value);
		}
	}
}
