using System;

namespace Mobile.Domain.Connection
{
    public interface IResultWithResponse
    {
    }
}
