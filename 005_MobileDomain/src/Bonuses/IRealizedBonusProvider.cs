using System;

namespace Mobile.Domain.Bonuses
{
    public interface IRealizedBonusProvider
    {
    }
}
