/*
 * Protobuf-net description of an asset: a required type, flags and id, optional strings, and an
 * optional Digits count. Strings mark absence with null, while Digits uses a nullable backing
 * field. The Log method reports all ten properties alphabetically, matching DebuggerDisplay.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("AssetId:{AssetId};CalendarAlias:{CalendarAlias};DepositAsset:{DepositAsset};Depositable:{Depositable};Description:{Description};Digits:{Digits};DisplayName:{DisplayName};Major:{Major};Name:{Name};Type:{Type}")]
    public partial class ProtoAsset : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Unknown wire fields kept here are carried along when the object is written again.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means absent; any non-null value, including an empty one, is written.
        /// </summary>
        [ProtoMember(1, Name = @"name")]
        public string Name { get; set; }
        public bool ShouldSerializeName() => Name != null;
        public void ResetName() => Name = null;

        [ProtoMember(2, Name = @"calendarAlias")]
        public string CalendarAlias { get; set; }
        public bool ShouldSerializeCalendarAlias() => CalendarAlias != null;
        public void ResetCalendarAlias() => CalendarAlias = null;

        [ProtoMember(3, Name = @"description")]
        public string Description { get; set; }
        public bool ShouldSerializeDescription() => Description != null;
        public void ResetDescription() => Description = null;

        /// <summary>
        /// Required enum field, always written, even when it holds the enum's default value.
        /// </summary>
        [ProtoMember(4, Name = @"type", IsRequired = true)]
        public ProtoAssetType Type { get; set; }

        /// <summary>
        /// DepositAsset and Depositable are separate required bools and are written even when
        /// false.
        /// </summary>
        [ProtoMember(5, Name = @"depositAsset", IsRequired = true)]
        public bool DepositAsset { get; set; }

        [ProtoMember(6, Name = @"depositable", IsRequired = true)]
        public bool Depositable { get; set; }

        [ProtoMember(7, Name = @"major", IsRequired = true)]
        public bool Major { get; set; }

        [ProtoMember(8, Name = @"assetId", IsRequired = true)]
        public long AssetId { get; set; }

        /// <summary>
        /// DisplayName is optional separately from Name and Description; each string is
        /// null-checked on its own.
        /// </summary>
        [ProtoMember(9, Name = @"displayName")]
        public string DisplayName { get; set; }
        public bool ShouldSerializeDisplayName() => DisplayName != null;
        public void ResetDisplayName() => DisplayName = null;

        /// <summary>
        /// Unset reads as 0, which can't be told from an explicit 0 without ShouldSerializeDigits.
        /// </summary>
        [ProtoMember(10, Name = @"digits")]
        public int Digits { get => __pbn__Digits.GetValueOrDefault(); set => __pbn__Digits = value; }
        public bool ShouldSerializeDigits() => __pbn__Digits != null;
        public void ResetDigits() => __pbn__Digits = null;
        private int? __pbn__Digits;

        /// <summary>
        /// Only Digits is given a presence flag; the strings are passed as they are, null or not.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(AssetId, nameof(AssetId))
                .Property(CalendarAlias, nameof(CalendarAlias))
                .Property(DepositAsset, nameof(DepositAsset))
                .Property(Depositable, nameof(Depositable))
                .Property(Description, nameof(Description))
                .Property(Digits, ShouldSerializeDigits(), nameof(Digits))
                .Property(DisplayName, nameof(DisplayName))
                .Property(Major, nameof(Major))
                .Property(Name, nameof(Name))
                .Property(Type, nameof(Type));
        }
    }
}
