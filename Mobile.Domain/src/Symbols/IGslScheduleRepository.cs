/*
 * An interface without members, used only as a type.
 */
using System;

namespace Mobile.Domain.Symbols
{
    public interface IGslScheduleRepository
    {
    }
}
