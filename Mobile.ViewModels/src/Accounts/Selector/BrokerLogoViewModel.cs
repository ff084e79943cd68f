/*
 * Holds a broker's small logo, fetched once during construction. The first two constructors reduce
 * an account, or a name and title pair, plus the build configuration to one visibility flag: true
 * only when the cross-broker type is not None. They then chain to the third constructor. When the
 * fetched logo is a colored letter logo, its letter and color are copied into their own
 * properties. Nothing is recomputed afterwards.
 */
using Core.BrokerConfiguration;
using Core.Tools.System;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts.Selector;

public sealed class BrokerLogoViewModel : ViewModel, IBrokerLogoViewModel
{
    public BrokerLogoViewModel(ICIdTraderAccount account, IBuildConfiguration buildConfiguration, IBrokerLogoRepository brokerLogoRepository)
        : this(account.BrokerName, account.BrokerTitle, buildConfiguration.CrossBrokerType != CrossBrokerType.None, brokerLogoRepository)
    {
    }

    public BrokerLogoViewModel(string immutableSimplifiedName, string brokerTitle, IBuildConfiguration buildConfiguration, IBrokerLogoRepository brokerLogoRepository)
        : this(immutableSimplifiedName, brokerTitle, buildConfiguration.CrossBrokerType != CrossBrokerType.None, brokerLogoRepository)
    {
    }

    public BrokerLogoViewModel(string immutableSimplifiedName, string brokerTitle, bool isVisible, IBrokerLogoRepository brokerLogoRepository)
    {
        // The letter starts empty, so it is never null when the logo is hidden or is not a letter
        // logo.
        FirstLetterOfBrokerTitle = string.Empty;
        if (isVisible)
        {
            PlatformImageWrapper = brokerLogoRepository.GetSmallLogo(immutableSimplifiedName, brokerTitle);
            IsVisible = true;
        }

        // When isVisible is false, PlatformImageWrapper stays null and this pattern fails. Argb
        // then keeps its default value and IsVisible stays false.
        if (PlatformImageWrapper is ColoredLetterBrokerLogo(var argb, var firstLetterOfBrokerTitle))
        {
            FirstLetterOfBrokerTitle = firstLetterOfBrokerTitle;
            Argb = argb.ToArgb();
        }
    }

    public IBrokerLogo PlatformImageWrapper { get; }

    public string FirstLetterOfBrokerTitle { get; }

    public Argb Argb { get; }

    public bool IsVisible { get; }

    /// <summary>
    /// Nothing to release here, because the constructor subscribes to nothing.
    /// </summary>
    public void Dispose()
    {
    }
}
