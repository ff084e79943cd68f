using System;

namespace Mobile.Domain.Copy.Equity
{
    public class Equity
    {
    }
}
