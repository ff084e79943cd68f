using System;

namespace Mobile.Domain.Bonuses
{
    public interface IRealizedBonusProvider
    {
        /// <summary>Raised when the bonus transactions changed.</summary>
        event Action RealizedBonusChanged;

        /// <summary>The bonus converted to balance so far, less the balance moved back to bonus.</summary>
        decimal CalculateRealizedBonus();
    }
}
