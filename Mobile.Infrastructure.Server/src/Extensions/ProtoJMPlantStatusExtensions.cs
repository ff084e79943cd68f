/*
 * Maps the three protocol plant statuses onto the domain's PlantStatus.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class ProtoJMPlantStatusExtensions
    {
        public static PlantStatus ToDomain(this ProtoJMPlantStatus self)
        {
            switch (self)
            {
                case ProtoJMPlantStatus.Disabled:
                    return PlantStatus.Disabled;
                case ProtoJMPlantStatus.Limited:
                    return PlantStatus.Limited;
                case ProtoJMPlantStatus.Copy:
                    return PlantStatus.Copy;
            }

            // Reached only when no case returned, so any other value throws with the value
            // attached.
            throw new ArgumentOutOfRangeException(nameof(self), self, null);
        }
    }
}
