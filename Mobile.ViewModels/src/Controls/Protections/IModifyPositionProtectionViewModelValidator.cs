/*
 * Marker for a disposable validator of position protection view models.
 */
using System;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionProtectionViewModelValidator : IAbstractValidator, IDisposable
    {
    }
}
