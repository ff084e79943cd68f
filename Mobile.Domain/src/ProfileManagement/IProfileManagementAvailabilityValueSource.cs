/*
 * An IValueSource of nullable bool, adding no members of its own.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.ProfileManagement
{
    public interface IProfileManagementAvailabilityValueSource : IValueSource<bool?>
    {
    }
}
