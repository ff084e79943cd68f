/*
 * Raw push payload as a dictionary from string keys to string values.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushData
    {
        IDictionary<string, string> Data { get; }
    }
}
