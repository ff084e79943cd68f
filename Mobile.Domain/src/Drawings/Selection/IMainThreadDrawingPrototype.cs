using System;

namespace Mobile.Domain.Drawings.Selection
{
    public interface IMainThreadDrawingPrototype
    {
    }
}
