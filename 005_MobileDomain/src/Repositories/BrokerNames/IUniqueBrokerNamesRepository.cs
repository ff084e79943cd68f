using System;

namespace Mobile.Domain.Repositories.BrokerNames
{
    public interface IUniqueBrokerNamesRepository
    {
    }
}
