using System;

namespace Mobile.Domain.Context
{
    public interface IPositionContext
    {
    }
}
