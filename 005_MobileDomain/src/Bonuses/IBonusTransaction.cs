using System;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Bonuses
{
    public interface IBonusTransaction : IDomainObjectWithId
    {
    }
}
