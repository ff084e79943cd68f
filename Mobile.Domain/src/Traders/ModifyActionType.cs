/*
 * Ways to modify a position; EmptyResult is an alias that shares LeaveIntact's value.
 */
using System;

namespace Mobile.Domain.Traders
{
    public enum ModifyActionType
    {
        PartialClose,
        LeaveIntact,
        Close,
        Add,
        Reverse,
        EmptyResult = LeaveIntact,
    }
}
