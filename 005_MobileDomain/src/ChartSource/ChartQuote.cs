using System;

namespace Mobile.Domain.ChartSource
{
    public class ChartQuote
    {
    }
}
