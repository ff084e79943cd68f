using System;

namespace Mobile.Domain.Automate
{
    public class AlgoInfo
    {
    }
}
