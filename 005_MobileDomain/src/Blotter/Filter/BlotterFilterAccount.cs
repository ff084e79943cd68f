using System;

namespace Mobile.Domain.Blotter.Filter
{
    public class BlotterFilterAccount
    {
    }
}
