using System;

namespace Common.Domain.Basic
{
    public class DateTimeKey
    {
    }
}
