/*
 * Declares the IKycProfileManagementAppropriatenessScoreValueSource interface, which has no
 * members.
 */
using System;

namespace Mobile.Domain.ProfileManagement
{
    public interface IKycProfileManagementAppropriatenessScoreValueSource
    {
    }
}
