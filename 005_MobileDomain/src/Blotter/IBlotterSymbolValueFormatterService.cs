using System;

namespace Mobile.Domain.Blotter
{
    public interface IBlotterSymbolValueFormatterService
    {
    }
}
