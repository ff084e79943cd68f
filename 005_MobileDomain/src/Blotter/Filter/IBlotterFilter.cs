using System;

namespace Mobile.Domain.Blotter.Filter
{
    public interface IBlotterFilter
    {
    }
}
