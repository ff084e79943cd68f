// Stand-in server (stubs/Server/Social): the user's KYC profile (1190-1212) and the funds requests. The profile is
// kept with the user; an update merges the fields the app changed, each filled field counts as valid, a document
// upload is kept by name and type (the profile lists them), and a submit with the required fields valid moves the status from Draft to
// Submitted (pushed as a KYC update event, which the activate-profile screen reads). Funds: the broker's GUI settings
// (6052-6055) with the web addresses of live deposit and withdrawal, the profile switch, new demo and live accounts by
// the app's forms, their leverages and the partner centre; one-time tokens and session ids that the app adds to the
// web pages it opens (deposit, withdrawal, manage profile, invite pages), and live trader account creation (pushed as
// an update, as a new demo account is).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;
using ProtoBuf;

namespace Server
{
    public sealed partial class User
    {
        /// <summary>The KYC profile (a serialized ProtoCIDPellaroKyc, base64), or null before the first change.</summary>
        public string Kyc { get; set; }
        public List<KycDocument> KycDocuments { get; set; } = new List<KycDocument>();
    }

    public sealed class KycDocument
    {
        public long Id { get; set; }
        public long UploadedMs { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public long Length { get; set; }
    }

    public sealed class ProfileModule : IServerModule
    {
        /// <summary>The fields a profile must have to be submitted.</summary>
        public static readonly string[] RequiredFields =
        {
            nameof(ProtoCIDPellaroKyc.FirstName), nameof(ProtoCIDPellaroKyc.Surname), nameof(ProtoCIDPellaroKyc.DateOfBirth),
            nameof(ProtoCIDPellaroKyc.Phone), nameof(ProtoCIDPellaroKyc.StreetAddress), nameof(ProtoCIDPellaroKyc.City), nameof(ProtoCIDPellaroKyc.Zip)
        };

        private static readonly (PropertyInfo Field, PropertyInfo Valid)[] ValidityFlags = typeof(ProtoCIDPellaroKyc).GetProperties()
            .Where(p => p.PropertyType == typeof(bool) && p.Name.EndsWith("Valid") && p.CanWrite)
            .Select(p => (typeof(ProtoCIDPellaroKyc).GetProperty(p.Name.Substring(0, p.Name.Length - "Valid".Length)), p))
            .Where(pair => pair.Item1 != null && pair.Item1.CanRead)
            .ToArray();

        /// <summary>The broker's GUI settings (JSON of the app's GUISettings, zlib-compressed when the app asks for it zipped).</summary>
        public static readonly string GuiSettings = @"{
  ""Format"": 1, ""ImmutableSimplifiedBrokerName"": ""brightmoor"",
  ""FundsManagement"": {
    ""DepositWireTransfer"": { ""OpenWebPageUrl"": ""https://id-app.brightmoor.example/app/funds/deposit"" },
    ""RequestWithdrawal"": { ""Url"": ""https://id-app.brightmoor.example/app/funds/withdrawal"" },
    ""DemoDepositWithdrawal"": { ""AllowDemoDepositWithdrawalFromApplication"": true }
  },
  ""ProfileManagement"": { ""IsEnabled"": true },
  ""LiveDepositCurrencies"": { ""AllowedDepositCurrencies"": [""USD"", ""EUR"", ""GBP""], ""DefaultDepositCurrency"": ""USD"" },
  ""DemoDepositCurrencies"": { ""AllowedDepositCurrencies"": [""USD"", ""EUR"", ""GBP""], ""DefaultDepositCurrency"": ""USD"" },
  ""CreateDemoAccount"": { ""AllowCreationOfAdditionalDemoAccounts"": true, ""DemoAccountCreationMethod"": ""InnerMobileForm"", ""AllowedAccountTypes"": ""Both"", ""DefaultLeverage"": 100, ""DefaultDeposit"": 10000 },
  ""CreateLiveAccount"": { ""AllowCreationOfAdditionalLiveAccounts"": true, ""LiveAccountCreationMethod"": ""AppForm"", ""AllowedAccountTypes"": ""Both"", ""DefaultLeverage"": 100 },
  ""Charts"": {}, ""PELLARO"": {}, ""Leverages"": { ""AllowedLeverages"": [50, 100, 200] }, ""DepositCurrencies"": {},
  ""Language"": {}, ""Partners"": { ""EnablePartnerCenter"": true }, ""Jurisdiction"": {}, ""PopularMarketsPerCountry"": {}, ""ContactInformation"": {}, ""BrokerOAuth"": {}
}";
        /// <summary>The broker's KYC settings (JSON of the app's KycGuiSettings): which questions and documents the profile asks for.</summary>
        public static readonly string KycGuiSettings = @"{
  ""KycPerCountrySettingsSection"": { ""IsIDOrPassportEnabled"": true, ""IsProofOfAddressEnabled"": true, ""IsEmploymentStatusEnabled"": true, ""IsAnnualIncomeEnabled"": true },
  ""KycLocalizedExplanationSettingsSection"": { ""DefaultExplanation"": ""Complete your profile to activate your live account."" }
}";
        public const string GuiSettingsVersion = "3";

        private readonly ServerState _state;

        public ProfileModule(ServerState state)
        {
            _state = state;
        }

        public static ProtoCIDPellaroKyc Kyc(User user)
        {
            var kyc = user.Kyc == null
                ? new ProtoCIDPellaroKyc { Email = user.Email, Status = ProtoCIDPellaroKycStatus.Draft, SkipDocumentsIsAvailable = true }
                : EventFeed.Deserialize<ProtoCIDPellaroKyc>(Convert.FromBase64String(user.Kyc));
            foreach (var (field, valid) in ValidityFlags)
                valid.SetValue(kyc, IsFilled(field.GetValue(kyc)));
            kyc.Documents.Clear();
            kyc.Documents.AddRange(user.KycDocuments.Select(document => new ProtoCIDPellaroKycDocument
            {
                Id = document.Id, Name = document.Name, DocumentType = (ProtoCIDPellaroKycDocumentType)document.Type, IsValid = true,
                UtcUploadTimestamp = document.UploadedMs
            }));
            return kyc;
        }

        public void Register(Dispatcher d)
        {
            On<ProtoCIDPellaroGetKycUserReq>(d, (c, user, r, id) => c.Send(new ProtoCIDPellaroGetKycUserRes { Kyc = Kyc(user) }, id));
            On<ProtoCIDPellaroKycUpdateUserReq>(d, (c, user, r, id) => Update(c, user, r.Kyc, id, new ProtoCIDPellaroKycUpdateUserRes()));
            On<ProtoCIDPellaroKycUpdateBrokerReq>(d, (c, user, r, id) => Update(c, user, r.Kyc, id, new ProtoCIDPellaroKycUpdateBrokerRes()));
            On<ProtoCIDPellaroKycDocumentUploadUserReq>(d, (c, user, r, id) =>
            {
                if (string.IsNullOrEmpty(r.Content))
                {
                    c.SendError(id, "CH_KYC_DOCUMENT_EMPTY", "The document is empty");
                    return;
                }
                user.KycDocuments.Add(new KycDocument
                {
                    Id = user.KycDocuments.Select(document => document.Id).DefaultIfEmpty().Max() + 1, UploadedMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), Name = r.Name, Type = (int)r.DocumentType,
                    Length = Convert.FromBase64String(r.Content).Length
                });
                _state.Save();
                Log.Line($"KYC document {r.Name} of {user.Email}: {r.DocumentType}, {user.KycDocuments[^1].Length} bytes");
                c.Send(new ProtoCIDPellaroKycDocumentUploadUserRes(), id);
                EventFeed.Push(_state, user, new ProtoCIDPellaroKycUpdateEvent { Kyc = Kyc(user) });
            });
            On<ProtoCIDPellaroKycSkipDocReq>(d, (c, user, r, id) =>
            {
                var kyc = Kyc(user);
                kyc.SkipKYCDocumentsTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                Save(user, kyc);
                c.Send(new ProtoCIDPellaroKycSkipDocRes(), id);
            });
            On<ProtoCIDPellaroSubmitKycReq>(d, (c, user, r, id) =>
            {
                var kyc = Kyc(user);
                var missing = RequiredFields.Where(name => !IsFilled(typeof(ProtoCIDPellaroKyc).GetProperty(name).GetValue(kyc))).ToList();
                if (kyc.Status != ProtoCIDPellaroKycStatus.Draft && kyc.Status != ProtoCIDPellaroKycStatus.RevisionRequired || missing.Count > 0)
                {
                    c.SendError(id, "CH_KYC_NOT_COMPLETE", missing.Count > 0 ? "Fill in: " + string.Join(", ", missing) : "The profile is already " + kyc.Status);
                    return;
                }
                kyc.Status = ProtoCIDPellaroKycStatus.Submitted;
                Save(user, kyc);
                c.Send(new ProtoCIDPellaroSubmitKycRes(), id);
                EventFeed.Push(_state, user, new ProtoCIDPellaroKycUpdateEvent { Kyc = Kyc(user) });
            });

            d.On<ProtoCIDGuiSettingsVersionReq>((c, r, id) => WithGuiSettings(c, id, r.BrokerName, r.SettingsType,
                settings => c.Send(new ProtoCIDGuiSettingsVersionRes { CurrentVersion = GuiSettingsVersion }, id)));
            d.On<ProtoCIDGetGuiSettingsReq>((c, r, id) => WithGuiSettings(c, id, r.BrokerName, r.SettingsType,
                settings => c.Send(new ProtoCIDGetGuiSettingsRes { Settings = Bytes(settings, r.IsZipped), CurrentVersion = GuiSettingsVersion }, id)));
            On<ProtoCIDGetOneTimeAuthTokenReq>(d, (c, user, r, id) => c.Send(new ProtoCIDGetOneTimeAuthTokenRes { OneTimeAuthToken = Token() }, id));
            On<ProtoCHGetSessionIdReq>(d, (c, user, r, id) => c.Send(new ProtoCHGetSessionIdRes { SessionId = Token() }, id));
            On<ProtoCIDBrokerOneTimeTokenForActionReq>(d, (c, user, r, id) => c.Send(new ProtoCIDBrokerOneTimeTokenForActionRes { OneTimeToken = Token() }, id));
            On<ProtoCIDCreateTraderAccountReq>(d, (c, user, r, id) =>
            {
                var login = _state.NextId();
                var account = new TraderAccount
                {
                    Id = login, Login = login, Token = Token(), Live = true, Environment = "live", RegistrationMs = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
                }.Chosen(r.DepositCurrency, r.Leverage, r.AccountType == ProtoAccountType.PROTO_ACCOUNT_TYPE_NETTING);
                user.Accounts.Add(account);
                _state.Save();
                c.Send(new ProtoCIDCreateTraderAccountRes(), id);
                Identity.IdentityModule.PushAdded(_state, user, account);
            });
        }

        /// <summary>Only the built-in and the KYC settings of this broker are held.</summary>
        private static void WithGuiSettings(Connection c, string id, string brokerName, ProtoCIDGuiSettingsType type, Action<string> send)
        {
            var settings = brokerName != "brightmoor" ? null
                : type == ProtoCIDGuiSettingsType.CidGuiSettingsTypeBUILTIN ? GuiSettings
                : type == ProtoCIDGuiSettingsType.Kyc ? KycGuiSettings : null;
            if (settings == null)
                c.SendError(id, "CH_GUI_SETTINGS_NOT_FOUND", "No GUI settings of this kind for " + brokerName);
            else
                send(settings);
        }

        /// <summary>The settings' UTF-8 bytes, zlib-compressed when asked zipped.</summary>
        private static byte[] Bytes(string settings, bool zipped)
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(settings);
            if (!zipped)
                return bytes;
            using var output = new MemoryStream();
            using (var zlib = new System.IO.Compression.ZLibStream(output, System.IO.Compression.CompressionLevel.Optimal))
                zlib.Write(bytes);
            return output.ToArray();
        }

        /// <summary>Merges the changed fields into the profile; the status stays the server's.</summary>
        private void Update(Connection c, User user, ProtoCIDPellaroKyc changes, string id, Core.Protobuf.Common.IHasPayloadType response)
        {
            var kyc = Kyc(user);
            var status = kyc.Status;
            using (var stream = new MemoryStream(EventFeed.Serialize(changes ?? new ProtoCIDPellaroKyc())))
                kyc = Serializer.Merge(stream, kyc);
            kyc.Status = status;
            Save(user, kyc);
            c.Send(response, id);
            EventFeed.Push(_state, user, new ProtoCIDPellaroKycUpdateEvent { Kyc = Kyc(user) });
        }

        private void Save(User user, ProtoCIDPellaroKyc kyc)
        {
            // The documents are the user's uploads, listed afresh each time the profile is read.
            kyc.Documents.Clear();
            user.Kyc = Convert.ToBase64String(EventFeed.Serialize(kyc));
            _state.Save();
        }

        private static bool IsFilled(object value) => value switch
        {
            null => false,
            string text => !string.IsNullOrWhiteSpace(text),
            bool flag => flag,
            Enum choice => Convert.ToInt64(choice) != 0,
            long number => number != 0,
            _ => true
        };

        private static string Token() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();

        private static void On<TReq>(Dispatcher d, Action<Connection, User, TReq, string> handler) where TReq : Core.Protobuf.Common.IHasPayloadType, new() =>
            d.On<TReq>((c, r, id) =>
            {
                if (c.User == null)
                    c.SendError(id, "NOT_AUTHORIZED", "Sign in first");
                else
                    handler(c, c.User, r, id);
            });
    }
}
