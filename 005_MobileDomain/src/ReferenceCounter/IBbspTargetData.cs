using System;

namespace Mobile.Domain.ReferenceCounter
{
    public interface IBbspTargetData
    {
    }
}
