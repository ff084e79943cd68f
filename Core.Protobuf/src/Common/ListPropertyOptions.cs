/*
 * Flag set for ListProperty; values 1 and 2 can be combined.
 */
using System;

namespace Core.Protobuf.Common
{
    [Flags]
    public enum ListPropertyOptions
    {
        None = 0,
        LogOnlyWhenTestToolsEnabled = 1,
        AlwaysLogFull = 2,
    }
}
