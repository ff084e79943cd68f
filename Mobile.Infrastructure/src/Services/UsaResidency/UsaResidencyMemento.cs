/*
 * Persisted root record for the residency answer. Null means no answer is stored yet, which
 * UsaResidentConfirmationServiceBase handles apart from true or false.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Services.UsaResidency
{
	public class UsaResidencyMemento : IRootMemento
	{
		public bool? IsUserFromUsa { get; set; }
	}

	public class UsaResidencyMementoMap : ClassMap<UsaResidencyMemento>
	{
		public UsaResidencyMementoMap()
		{
			Map(nameof(UsaResidencyMemento.IsUserFromUsa), m => m.IsUserFromUsa, (m, value) => m.IsUserFromUsa = value);
		}
	}
}
