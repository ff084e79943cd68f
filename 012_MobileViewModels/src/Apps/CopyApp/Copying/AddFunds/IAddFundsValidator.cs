using System;
using Core.Container.Attributes;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds
{
    public interface IAddFundsValidator : IAbstractValidator
    {
    }
}
