/*
 * Builds the domain user profile from the protobuf profile message. Besides copying identity
 * fields, it derives a gated flag and status from the setup status, parses the in-app rules JSON,
 * and turns optional fields into nulls when the message does not carry them.
 */
using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Account.InAppRules;
using Mobile.Domain.JsonSerialization;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdProfileTranslator))]
    public sealed class CIdProfileTranslator : ICIdProfileTranslator
    {
        private readonly IJsonSerializationService _jsonSerializationService;

        public CIdProfileTranslator(IJsonSerializationService jsonSerializationService)
        {
            _jsonSerializationService = jsonSerializationService;
        }

        public CIdUserProfile ToDomain(ProtoCHPellaroProfile protoObject)
        {
            // Only the one incomplete-setup status counts as gated; every other status value,
            // including ones this code does not list, gives false.
            bool isAccountGated = (protoObject.PellaroStatus == ProtoCHPellaroStatus.PellaroStatusIncompleteSetupGatedAccessUserCreated);

            // The gated status of a user whose setup is not complete is pending; any other is registered.
            PellaRoStatus pellaRoStatus = isAccountGated ? PellaRoStatus.Pending : PellaRoStatus.Registered;
            CIdUserProfileRulesRoot inAppRules;
            // Any exception from parsing the rules JSON is caught and logged, and the profile is
            // still built with null rules instead of failing the whole translation.
            try
            {
                inAppRules = _jsonSerializationService.Deserialize<CIdUserProfileRulesRoot>(protoObject.InAppRules);
            }
            catch (Exception)
            {
                ILogger logger = LoggerFactory.GetClassLogger("CIdProfileTranslator");
                inAppRules = null;
                logger.Info($"Can not deserialize: {protoObject.InAppRules}");
                logger.Error("Can not deserialize in app rules");
            }

            // ShouldSerialize tells whether an optional field was set; timezone shift is in
            // minutes, so 120 becomes a TimeSpan of two hours, and absent values become null.
            return new CIdUserProfile(protoObject.UserId, protoObject.Email, protoObject.Nickname, protoObject.AuthToken, isAccountGated, UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.UtcCreateTimestamp), protoObject.ShouldSerializePreferredLanguage() ? protoObject.PreferredLanguage : null, protoObject.ShouldSerializeTimezoneShift() ? TimeSpan.FromMinutes(protoObject.TimezoneShift) : (TimeSpan?) null,
                inAppRules,
                protoObject.SaveAuthToken, pellaRoStatus);
        }
    }
}
