/*
 * Callback signature for preference changes; it receives the name of the changed preference.
 */
namespace Mobile.Domain.CId.Storage
{
    public delegate void PreferenceChangedEventHandler(string name);
}
