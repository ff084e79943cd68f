using System;

namespace Mobile.Domain.Blotter.Events
{
    public interface IBlotterItem
    {
    }
}
