/*
 * Marker contract for a boolean value source about email confirmation.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.CId
{
    public interface IIsEmailConfirmedValueSource : IValueSource<bool>
    {
    }
}
