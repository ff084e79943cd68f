/*
 * Holds one login record (app, device, city, client address and coordinates) as a protobuf-net
 * contract with six numbered fields, and passes those same six values to a log builder. The four
 * strings are written only when non-null, through their ShouldSerialize methods. Latitude and
 * Longitude are marked required, so they are always written, even when they are 0.0.
 */
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Blotter
{
    [ProtoContract()]
    [DebuggerDisplay("AppName:{AppName};City:{City};ClientIp:{ClientIp};DeviceName:{DeviceName};Latitude:{Latitude};Longitude:{Longitude}")]
    public partial class ProtoBlotterUserLoginItem : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps fields read from the wire that this contract does not declare, so they survive a
        /// read-then-write round trip; the store is created lazily, only when createIfMissing is
        /// true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"appName")]
        public string AppName { get; set; }
        /// <summary>
        /// Returning false for null keeps the field out of the output entirely, and ResetAppName
        /// puts it back in that state; the other three strings follow the same pattern.
        /// </summary>
        public bool ShouldSerializeAppName() => AppName != null;
        public void ResetAppName() => AppName = null;

        [ProtoMember(2, Name = @"deviceName")]
        public string DeviceName { get; set; }
        public bool ShouldSerializeDeviceName() => DeviceName != null;
        public void ResetDeviceName() => DeviceName = null;

        [ProtoMember(3, Name = @"city")]
        public string City { get; set; }
        public bool ShouldSerializeCity() => City != null;
        public void ResetCity() => City = null;

        [ProtoMember(4, Name = @"clientIp")]
        public string ClientIp { get; set; }
        public bool ShouldSerializeClientIp() => ClientIp != null;
        public void ResetClientIp() => ClientIp = null;

        /// <summary>
        /// Required, so a login with no known position still sends 0 here, and an absent position
        /// looks the same as 0,0 on the wire.
        /// </summary>
        [ProtoMember(5, Name = @"latitude", IsRequired = true)]
        public double Latitude { get; set; }

        [ProtoMember(6, Name = @"longitude", IsRequired = true)]
        public double Longitude { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AppName, nameof(AppName))
                .Property(City, nameof(City))
                .Property(ClientIp, nameof(ClientIp))
                .Property(DeviceName, nameof(DeviceName))
                .Property(Latitude, nameof(Latitude))
                .Property(Longitude, nameof(Longitude));
        }
    }
}
