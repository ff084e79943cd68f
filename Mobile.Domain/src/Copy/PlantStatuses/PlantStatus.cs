/*
 * Status levels a plant lookup can report; Disabled is zero and therefore the default.
 */
using System;

namespace Mobile.Domain.Copy.PlantStatuses
{
    public enum PlantStatus
    {
        Disabled,
        Limited,
        Copy,
    }
}
