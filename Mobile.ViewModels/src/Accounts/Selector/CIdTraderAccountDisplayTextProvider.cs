/*
 * Turns a trader account into one-line description strings, and the build configuration decides
 * between the regular layout and the ELRONEX layout. Each public method picks a branch and gathers
 * its parts. Login, leverage and the limited-risk flag come from helpers in the base class, which
 * return null for parts that do not apply. The parts then go to CredentialsDescriptionComposer
 * with " - " as the separator. The formatter is used only for the balance in the regular short
 * text.
 */
using System;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Accounts.Selector;

/// <summary>
/// Builds account description texts joined with " - ". ELRONEX builds use one fixed format for the
/// short, long and copy texts.
/// </summary>
[Export(typeof(ICIdTraderAccountDisplayTextProvider))]
public sealed class CIdTraderAccountDisplayTextProvider : CIdTraderAccountDisplayTextProviderBase, ICIdTraderAccountDisplayTextProvider
{
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IMoneyFormatter _moneyFormatter;

    public CIdTraderAccountDisplayTextProvider(
        IBuildConfiguration buildConfiguration,
        IMoneyFormatter moneyFormatter
    )
    {
        _buildConfiguration = buildConfiguration;
        _moneyFormatter = moneyFormatter;
    }

    /// <summary>
    /// Regular builds show login, leverage, balance and risk flag. ELRONEX builds show login, account
    /// type, currency, leverage and risk flag.
    /// </summary>
    public string? GetShortDetailsText(ICIdTraderAccount cIdTraderAccount)
    {
        if (!_buildConfiguration.IsElronexBroker)
        {
            return ShortDetailsTextRegular(cIdTraderAccount);
        }

        return GetShortDetailsTextElronex(cIdTraderAccount);
    }

    public string? GetLongDetailsText(ICIdTraderAccount cIdTraderAccount, string? brokerShortTitle)
    {
        // Prefers the short title passed in and falls back to the account's own broker title when
        // that is null.
        string? GetTitle() => brokerShortTitle ?? cIdTraderAccount.BrokerTitle;

        // ELRONEX builds ignore brokerShortTitle and return exactly the short details text.
        if (_buildConfiguration.IsElronexBroker)
        {
            return GetShortDetailsTextElronex(cIdTraderAccount);
        }

        // Fake spread betting accounts get the spread betting label, whatever their AccountType
        // is.
        var accountType = cIdTraderAccount.IsFakeSpreadBetting ? MobileStrings.TraderCredentials_SpreadBetting : cIdTraderAccount.AccountType.ToLocalizedString();
        // The broker title is included only in cross-broker builds. Otherwise null takes its place
        // in the list.
        var title = _buildConfiguration.CrossBrokerType != CrossBrokerType.None ? GetTitle() : null;

        return CredentialsDescriptionComposer.ComposeWithSeparator(
            " - ",
            title,
            GetLoginOrNull(cIdTraderAccount),
            accountType,
            cIdTraderAccount.DepositCurrency,
            GetFormattedLeverage(cIdTraderAccount),
            GetLimitedRiskOrNull(cIdTraderAccount));
    }

    /// <summary>
    /// Builds the same parts as the regular long text, without the broker title.
    /// </summary>
    public string GetDetailsTextForCopy(ICIdTraderAccount cIdTraderAccount)
    {
        if (_buildConfiguration.IsElronexBroker)
        {
            return GetShortDetailsTextElronex(cIdTraderAccount);
        }

        var accountType = cIdTraderAccount.IsFakeSpreadBetting ? MobileStrings.TraderCredentials_SpreadBetting : cIdTraderAccount.AccountType.ToLocalizedString();
        return CredentialsDescriptionComposer.ComposeWithSeparator(
            " - ",
            GetLoginOrNull(cIdTraderAccount),
            accountType,
            cIdTraderAccount.DepositCurrency,
            GetFormattedLeverage(cIdTraderAccount),
            GetLimitedRiskOrNull(cIdTraderAccount));
    }

    private string ShortDetailsTextRegular(ICIdTraderAccount cIdTraderAccount)
    {
        // Balance is nullable. A missing balance gives a null part, and a present one is formatted
        // in the deposit currency with that currency's digit precision.
        var balanceAsString = cIdTraderAccount.Balance != null
            ? _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(cIdTraderAccount.Balance.Value, cIdTraderAccount.DepositCurrency, cIdTraderAccount.DepositCurrencyDigits)
            : null;
        return CredentialsDescriptionComposer.ComposeWithSeparator(
            " - ",
            GetLoginOrNull(cIdTraderAccount),
            GetFormattedLeverage(cIdTraderAccount),
            balanceAsString,
            GetLimitedRiskOrNull(cIdTraderAccount)
        );
    }

    /// <summary>
    /// Uses CalculateAccountType instead of the localized label. A fake spread betting account with
    /// type Hedged therefore shows "CFD", not the spread betting label.
    /// </summary>
    private string? GetShortDetailsTextElronex(ICIdTraderAccount cIdTraderAccount)
    {
        return CredentialsDescriptionComposer.ComposeWithSeparator(
            " - ",
            GetLoginOrNull(cIdTraderAccount),
            CalculateAccountType(cIdTraderAccount),
            cIdTraderAccount.DepositCurrency,
            GetFormattedLeverage(cIdTraderAccount),
            GetLimitedRiskOrNull(cIdTraderAccount));
    }

    /// <summary>
    /// Hedged and Netted give "CFD", and SpreadBetting gives "SB". Any other type throws
    /// ArgumentOutOfRangeException, so ELRONEX texts fail for it.
    /// </summary>
    private static string CalculateAccountType(ICIdTraderAccount cIdTraderAccount)
    {
        var accountType = cIdTraderAccount.AccountType;
        return accountType switch
        {
            AccountType.Hedged or AccountType.Netted => "CFD",
            AccountType.SpreadBetting => "SB",
            _ => throw new ArgumentOutOfRangeException()
        };
    }
}
