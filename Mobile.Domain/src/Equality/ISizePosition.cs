using System;

namespace Mobile.Domain.Equality
{
    public interface ISizePosition
    {
    }
}
