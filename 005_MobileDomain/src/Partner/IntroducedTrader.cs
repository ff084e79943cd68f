using System;

namespace Mobile.Domain.Partner
{
    public class IntroducedTrader
    {
    }
}
