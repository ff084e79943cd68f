/*
 * Marker interface for a position profits calculation service; it declares no members.
 */
using System;

namespace Mobile.Domain.Trade.Calculations
{
    public interface IPositionProfitsCalculationService
    {
    }
}
