using System;

namespace Mobile.Domain.Application.Events.Simple
{
    public class OrderUpdatedEventArgs
    {
    }
}
