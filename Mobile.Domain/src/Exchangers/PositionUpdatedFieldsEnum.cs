/*
 * An empty class with no members or behaviour of its own.
 */
using System;

namespace Mobile.Domain.Exchangers
{
    public class PositionUpdatedFieldsEnum
    {
    }
}
