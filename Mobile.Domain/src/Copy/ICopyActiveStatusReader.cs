/*
 * Empty interface with no members.
 */
using System;

namespace Mobile.Domain.Copy
{
    public interface ICopyActiveStatusReader
    {
    }
}
