/*
 * Declares the IKycProfileDepositAvailabilityValueSource interface, which has no members of its
 * own.
 */
using System;

namespace Mobile.Domain.Kyc
{
    public interface IKycProfileDepositAvailabilityValueSource
    {
    }
}
