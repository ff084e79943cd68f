/*
 * Read-only set of validation errors: per-property messages, lookup by property name, all messages
 * together, and whether any exist.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Validation
{
    public interface IErrors
    {
        IEnumerable<KeyValuePair<string, string>> PropertyErrors { get; }
        string this[string propertyName] { get; }
        string[] GetAllErrors();
        bool HasAny { get; }
    }
}
