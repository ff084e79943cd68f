using System;

namespace Mobile.Domain.Symbols
{
    public class CriticalSymbolPropertiesUpdateState
    {
    }
}
