/*
 * Minimal read-only view of a login screen that exposes only the entered EmailOrPellaro, which may
 * be null.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId
{
    public interface ILoginViewModel
    {
#nullable enable
        string? EmailOrPellaro { get; }
#nullable restore
    }
}
