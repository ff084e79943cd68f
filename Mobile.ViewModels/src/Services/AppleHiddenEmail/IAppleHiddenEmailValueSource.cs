/*
 * A value source of a bool flag that adds no members of its own.
 */
namespace Mobile.ViewModels.Services.AppleHiddenEmail
{
    public interface IAppleHiddenEmailValueSource : Mobile.Domain.ValueSources.IValueSource<bool>
    {
    }
}
