/*
 * Shows the small logo for the last logged-in user and recomputes it whenever the user information
 * service raises Updated. The constructor subscribes, then runs the handler once so the properties
 * are filled at once. The handler fetches the logo from the repository. For colored letter logos
 * it also publishes the letter and color, and each property change raises a notification through
 * SetProperty. Dispose removes the subscription.
 */
using Core.Tools.System;
using Mobile.Domain.Broker;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Accounts.Selector;

public sealed class DummyBrokerLogoViewModel : ViewModel, IBrokerLogoViewModel
{
    private readonly IBrokerLogoRepository _brokerLogoRepository;
    private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;

    private Argb _argb;

    private string _firstLetterOfBrokerTitle = string.Empty;
    private IBrokerLogo? _platformImageWrapper;

    public DummyBrokerLogoViewModel(
        bool isVisible,
        ILastLoggedInUserInformationService lastLoggedInUserInformationService,
        IBrokerLogoRepository brokerLogoRepository
    )
    {
        // Visibility is fixed here. It does not stop the logo from being fetched and updated.
        IsVisible = isVisible;
        _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
        _brokerLogoRepository = brokerLogoRepository;
        _lastLoggedInUserInformationService.Updated += OnLastLoggedInUserInformationServiceUpdated;

        // Runs the handler directly so the view model has a logo before the first Updated event.
        OnLastLoggedInUserInformationServiceUpdated();
    }

    public IBrokerLogo? PlatformImageWrapper
    {
        get => _platformImageWrapper;
        private set => SetProperty(ref _platformImageWrapper, value);
    }

    public string FirstLetterOfBrokerTitle
    {
        get => _firstLetterOfBrokerTitle;
        private set => SetProperty(ref _firstLetterOfBrokerTitle, value);
    }

    public Argb Argb
    {
        get => _argb;
        private set => SetProperty(ref _argb, value);
    }

    public bool IsVisible { get; }

    private void OnLastLoggedInUserInformationServiceUpdated()
    {
        var brokerLogo = CalculateBrokerLogo();
        PlatformImageWrapper = brokerLogo;

        // Letter and color are written only when the new logo is a colored letter logo.
        if (brokerLogo is ColoredLetterBrokerLogo(var argb, var firstLetterOfBrokerTitle))
        {
            Argb = argb.ToArgb();
            FirstLetterOfBrokerTitle = firstLetterOfBrokerTitle;
        }
    }

    private IBrokerLogo? CalculateBrokerLogo()
    {
        // A missing broker name or title gives no logo, and the repository is not called.
        if (_lastLoggedInUserInformationService.BrokerName == null || _lastLoggedInUserInformationService.BrokerTitle == null)
        {
            return null;
        }

        return _brokerLogoRepository.GetSmallLogo(_lastLoggedInUserInformationService.BrokerName, _lastLoggedInUserInformationService.BrokerTitle);
    }

    public void Dispose()
    {
        // Unsubscribing lets the shared service stop holding this view model.
        _lastLoggedInUserInformationService.Updated -= OnLastLoggedInUserInformationServiceUpdated;
    }
}
