/*
 * A geo-IP lookup result with five optional strings after the payload-type tag: IP address,
 * continent code, continent name, country ISO code and country name, in fields 2 to 6. Each string
 * is written only when it is not null, and all five are logged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ContinentCode:{ContinentCode};ContinentName:{ContinentName};CountryIsoCode:{CountryIsoCode};CountryName:{CountryName};IpAddress:{IpAddress}")]
    public partial class ProtoCHGeoIpCountryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_GEO_IP_COUNTRY_RES)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_GEO_IP_COUNTRY_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Field numbers, not property order, identify each value on the wire, so renumbering a
        /// field breaks existing readers.
        /// </summary>
        [ProtoMember(2, Name = @"ipAddress")]
        public string IpAddress { get; set; }
        /// <summary>
        /// Example: if only IpAddress and CountryIsoCode are assigned, only their ShouldSerialize
        /// methods return true. Fields 2 and 5 are written, plus field 1 if the tag was set.
        /// </summary>
        public bool ShouldSerializeIpAddress() => IpAddress != null;
        public void ResetIpAddress() => IpAddress = null;

        [ProtoMember(3, Name = @"continentCode")]
        public string ContinentCode { get; set; }
        public bool ShouldSerializeContinentCode() => ContinentCode != null;
        public void ResetContinentCode() => ContinentCode = null;

        [ProtoMember(4, Name = @"continentName")]
        public string ContinentName { get; set; }
        public bool ShouldSerializeContinentName() => ContinentName != null;
        public void ResetContinentName() => ContinentName = null;

        [ProtoMember(5, Name = @"countryIsoCode")]
        public string CountryIsoCode { get; set; }
        public bool ShouldSerializeCountryIsoCode() => CountryIsoCode != null;
        public void ResetCountryIsoCode() => CountryIsoCode = null;

        [ProtoMember(6, Name = @"countryName")]
        public string CountryName { get; set; }
        public bool ShouldSerializeCountryName() => CountryName != null;
        public void ResetCountryName() => CountryName = null;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logs the geo fields first and IpAddress last, which differs from the field order.
            // Every value uses the plain Property call.
            builder
                .Property(ContinentCode, nameof(ContinentCode))
                .Property(ContinentName, nameof(ContinentName))
                .Property(CountryIsoCode, nameof(CountryIsoCode))
                .Property(CountryName, nameof(CountryName))
                .Property(IpAddress, nameof(IpAddress));
        }
        /// <summary>
        /// Returns the number of PROTO_CH_GEO_IP_COUNTRY_RES unless the tag was overwritten.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
