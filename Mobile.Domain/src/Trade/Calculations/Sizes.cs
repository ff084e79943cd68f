/*
 * An enumeration holding one value, Size, and no other members.
 */
using System;

namespace Mobile.Domain.Trade.Calculations
{
    public enum Sizes
    {
        Size,
    }
}
