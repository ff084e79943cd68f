/*
 * Exposes partner, client, sub-partner and total group volumes, with an event for updates.
 */
using System;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IPartnerGroupCalculationService
    {
        decimal PartnerVolume { get; }

        decimal ClientVolume { get; }

        decimal SubPartnerVolume { get; }

        decimal TotalGroupVolume { get; }

        event Action Updated;
    }
}
