/*
 * Redeclares Set with a nullable propertyName; when it is omitted, CallerMemberName fills in the
 * calling member's name.
 */
using Mobile.ViewModels.Instrumentation.ChangesTracking;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public interface IMobileThreadSafeField<TValue> : IThreadSafeField<TValue>, IChangedEventSource
    {
        void Set(TValue newValue, [System.Runtime.CompilerServices.CallerMemberName] string? propertyName = default);
    }
}
