/*
 * An IValueSource of nullable bool, adding no members of its own.
 */
using System;

namespace Mobile.Domain.ProfileManagement
{
    public interface IKycProfileManagementAppropriatenessPassValueSource : Mobile.Domain.ValueSources.IValueSource<bool?>
    {
    }
}
