using System;

namespace Mobile.Domain.Connection.NewBpa
{
    public interface INewBpaEventSource
    {
    }
}
