/*
 * A boolean value source that is true while the top navigable view model, excluding dialogs, is an
 * authentication screen. The top-view-model service's change event is wired to Invalidate.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Elronex;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Connection.ValueSources;

[Export(InstanceKind.Single, typeof(IAuthenticationViewModelShownValueSource))]
public class AuthenticationViewModelShownValueSource : ValueSource<bool>, IAuthenticationViewModelShownValueSource
{
    private readonly ITopViewModelService _topViewModelService;

    public AuthenticationViewModelShownValueSource(ITopViewModelService topViewModelService)
    {
        _topViewModelService = topViewModelService;
        _topViewModelService.TypeOfNavigatableViewModelExceptDialogsChanged += Invalidate;
    }

    protected override bool CalculateValue()
    {
        Type viewModelType = _topViewModelService.TypeOfNavigatableViewModelExceptDialogs;
        // A null type, meaning no top view model, yields false. Otherwise the type must be
        // assignable to IAuthenticationViewModelBase or IElronexResetPasswordViewModel.
        return viewModelType != null && IsAuthenticationScreenViewModel(viewModelType);
    }

    private static bool IsAuthenticationScreenViewModel(Type viewModelType)
    {
        return viewModelType.IsAssignableTo<IAuthenticationViewModelBase>()
               || viewModelType.IsAssignableTo<IElronexResetPasswordViewModel>();
    }
}
