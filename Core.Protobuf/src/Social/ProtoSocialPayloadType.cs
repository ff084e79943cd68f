/*
 * Defines the numeric codes that name each kind of social-layer payload: requests, their
 * responses, and standalone events. Each member has an explicit value, and the block runs from
 * 9001 to 9122 without gaps. Every _REQ member is followed by its _RES member at the next value,
 * so a response code is always its request code plus one. Members ending in _EVENT have no partner
 * and take a single code between the pairs. Two members are marked obsolete but still hold their
 * numbers.
 */
using System;
using ProtoBuf;

namespace Core.Protobuf.Social
{
    /// <summary>
    /// ProtoContract lets protobuf-net handle this enum. A field of this type goes on the wire as
    /// its integer value, so peers agree on the numbers, not the names.
    /// </summary>
    [ProtoContract()]
    public enum ProtoSocialPayloadType
    {
        /// <summary>
        /// Values are written out explicitly, so reordering or inserting members never shifts
        /// existing codes. For example, PROFILE_REQ stays 9001 and PROFILE_RES stays 9002 wherever
        /// they sit in the source.
        /// </summary>
        PROTO_SL_PROFILE_REQ = 9001,
        PROTO_SL_PROFILE_RES = 9002,
        PROTO_SL_LIGHT_PROFILE_SEARCH_REQ = 9003,
        PROTO_SL_LIGHT_PROFILE_SEARCH_RES = 9004,
        PROTO_SL_PROFILE_SUBSCRIBE_REQ = 9005,
        PROTO_SL_PROFILE_SUBSCRIBE_RES = 9006,
        PROTO_SL_PROFILE_UNSUBSCRIBE_REQ = 9007,
        PROTO_SL_PROFILE_UNSUBSCRIBE_RES = 9008,
        /// <summary>
        /// This first event stands alone after four request/response pairs, which is why the next
        /// group starts at 9010 rather than on an odd number.
        /// </summary>
        PROTO_SL_PROFILE_HAS_CHANGES_EVENT = 9009,

        PROTO_SL_CRUD_ALGO_REQ = 9010,
        PROTO_SL_CRUD_ALGO_RES = 9011,
        PROTO_SL_ALGO_HAS_CHANGES_EVENT = 9012,

        PROTO_SL_ALGO_SEARCH_REQ = 9013,
        PROTO_SL_ALGO_SEARCH_RES = 9014,

        PROTO_SL_CREATE_ALGO_INSTANCE_REQ = 9015,
        PROTO_SL_CREATE_ALGO_INSTANCE_RES = 9016,
        PROTO_SL_MODIFY_ALGO_INSTANCE_PARAMETERS_REQ = 9017,
        PROTO_SL_MODIFY_ALGO_INSTANCE_PARAMETERS_RES = 9018,

        PROTO_SL_ALGO_INSTANCE_LIST_REQ = 9019,
        PROTO_SL_ALGO_INSTANCE_LIST_RES = 9020,

        PROTO_SL_CRUD_SHARED_CHART_REQ = 9021,
        PROTO_SL_CRUD_SHARED_CHART_RES = 9022,
        PROTO_SL_SHARED_CHART_CHANGED_EVENT = 9023,

        PROTO_SL_SHARED_CHART_SEARCH_REQ = 9024,
        PROTO_SL_SHARED_CHART_SEARCH_RES = 9025,

        PROTO_SL_ALGO_DATA_REQ = 9026,
        PROTO_SL_ALGO_DATA_RES = 9027,

        PROTO_SL_START_BOT_INSTANCE_REQ = 9028,
        PROTO_SL_START_BOT_INSTANCE_RES = 9029,

        PROTO_SL_INSTANCE_LAUNCH_PARAMS_REQ = 9030,
        PROTO_SL_INSTANCE_LAUNCH_PARAMS_RES = 9031,

        PROTO_SL_CRUD_CHART_OBJECT_REQ = 9032,
        PROTO_SL_CRUD_CHART_OBJECT_RES = 9033,

        PROTO_SL_GET_CHART_OBJECTS_REQ = 9034,
        PROTO_SL_GET_CHART_OBJECTS_RES = 9035,
        PROTO_SL_SHARED_CHART_OBJECT_CHANGED_EVENT = 9036,

        PROTO_SL_SUBSCRIBE_SHARED_CHART_REQ = 9037,
        PROTO_SL_SUBSCRIBE_SHARED_CHART_RES = 9038,
        PROTO_SL_UNSUBSCRIBE_SHARED_CHART_REQ = 9039,
        PROTO_SL_UNSUBSCRIBE_SHARED_CHART_RES = 9040,

        PROTO_SL_STOP_BOT_INSTANCE_REQ = 9041,
        PROTO_SL_STOP_BOT_INSTANCE_RES = 9042,

        PROTO_SL_SHARED_CHART_PARAMETERS_REQ = 9043,
        PROTO_SL_SHARED_CHART_PARAMETERS_RES = 9044,

        /// <summary>
        /// Status and heartbeat take two consecutive codes with no request between them. After
        /// them, pairing resumes at 9047/9048.
        /// </summary>
        PROTO_SL_INSTANCE_STATUS_EVENT = 9045,
        PROTO_SL_INSTANCE_HEARTBEAT_EVENT = 9046,

        PROTO_SL_GET_RECOMMENDED_BROKER_LINK_REQ = 9047,
        PROTO_SL_GET_RECOMMENDED_BROKER_LINK_RES = 9048,

        PROTO_SL_DELETE_INSTANCE_REQ = 9049,
        PROTO_SL_DELETE_INSTANCE_RES = 9050,

        PROTO_SL_ALGO_PURCHASES_REQ = 9051,
        PROTO_SL_ALGO_PURCHASES_RES = 9052,

        PROTO_SL_INSTANCE_LOG_REQ = 9053,
        PROTO_SL_INSTANCE_LOG_RES = 9054,

        PROTO_SL_ALGO_PAYMENT_INTENT_REQ = 9055,
        PROTO_SL_ALGO_PAYMENT_INTENT_RES = 9056,

        /// <summary>
        /// This single event occupies 9057, so the coupon pair that follows starts at 9058.
        /// </summary>
        PROTO_SL_ALGO_ACCESS_CHANGE_EVENT = 9057,

        PROTO_SL_ALGO_COUPON_REDEEM_REQ = 9058,
        PROTO_SL_ALGO_COUPON_REDEEM_RES = 9059,

        PROTO_SL_NEW_INVITED_TRADER_EVENT = 9060,
        /// <summary>
        /// Two events sit back to back here, and the attribute pair then uses 9062/9063.
        /// </summary>
        PROTO_SL_PARTNER_EVENT = 9061,
        PROTO_SL_ATTRIBUTE_REQ = 9062,
        PROTO_SL_ATTRIBUTE_RES = 9063,

        PROTO_SL_GET_MY_PARTNER_REQ = 9064,
        PROTO_SL_GET_MY_PARTNER_RES = 9065,

        PROTO_SL_ALGO_ROI_REQ = 9066,
        PROTO_SL_ALGO_ROI_RES = 9067,

        PROTO_SL_COUPON_DATA_REQ = 9068,
        PROTO_SL_COUPON_DATA_RES = 9069,

        PROTO_SL_REJECT_SHARED_BOT_REQ = 9070,
        PROTO_SL_REJECT_SHARED_BOT_RES = 9071,

        PROTO_SL_MARK_FAVORITE_ALGORITHM_REQ = 9072,
        PROTO_SL_MARK_FAVORITE_ALGORITHM_RES = 9073,
        PROTO_SL_UNMARK_FAVORITE_ALGORITHM_REQ = 9074,
        PROTO_SL_UNMARK_FAVORITE_ALGORITHM_RES = 9075,
        PROTO_SL_FAVORITE_ALGORITHM_EVENT = 9076,
        /// <summary>
        /// Obsolete, from System, makes the compiler warn wherever these two members are used. They
        /// stay declared so that 9077 and 9078 remain taken and no later member reuses them.
        /// </summary>
        [Obsolete] PROTO_SL_PELLARO_TRADER_ACCOUNT_LIST_FOR_ALGO_REQ = 9077,
        [Obsolete] PROTO_SL_PELLARO_TRADER_ACCOUNT_LIST_FOR_ALGO_RES = 9078,

        PROTO_SL_SHARED_CHART_VIEWERS_EVENT = 9079,

        PROTO_SL_ALGO_FILE_INFO_UPDATE_REQ = 9080,
        PROTO_SL_ALGO_FILE_INFO_UPDATE_RES = 9081,
        PROTO_SL_GET_MY_INVITED_TRADERS_REQ = 9082,
        PROTO_SL_GET_MY_INVITED_TRADERS_RES = 9083,
        PROTO_SL_ALGO_KEY_REQ = 9084,
        PROTO_SL_ALGO_KEY_RES = 9085,

        /// <summary>
        /// One event opens this run. From here the request/response pairs follow one another
        /// without interruption up to 9107.
        /// </summary>
        PROTO_SL_CHART_UPDATED_EVENT = 9086,
        PROTO_SL_UPDATE_CHART_REQ = 9087,
        PROTO_SL_UPDATE_CHART_RES = 9088,
        PROTO_SL_DELETE_CHART_REQ = 9089,
        PROTO_SL_DELETE_CHART_RES = 9090,
        PROTO_SL_CHART_LIST_REQ = 9091,
        PROTO_SL_CHART_LIST_RES = 9092,
        PROTO_SL_CHART_BY_UUID_REQ = 9093,
        PROTO_SL_CHART_BY_UUID_RES = 9094,
        PROTO_SL_CHART_METADATA_LIST_REQ = 9095,
        PROTO_SL_CHART_METADATA_LIST_RES = 9096,
        PROTO_SL_WORKSPACE_LIST_REQ = 9097,
        PROTO_SL_WORKSPACE_LIST_RES = 9098,
        PROTO_SL_SYMBOL_INFO_REQ = 9099,
        PROTO_SL_SYMBOL_INFO_RES = 9100,
        PROTO_SL_PACK_ALGO_FILE_REQ = 9101,
        PROTO_SL_PACK_ALGO_FILE_RES = 9102,
        PROTO_SL_ALGO_INSTANCE_UPDATED_EVENT = 9103,
        PROTO_SL_GET_BROKER_REFERRAL_LINK_REQ = 9104,
        PROTO_SL_GET_BROKER_REFERRAL_LINK_RES = 9105,
        PROTO_SL_CLOUD_LIMITS_REQ = 9106,
        PROTO_SL_CLOUD_LIMITS_RES = 9107,

        PROTO_SL_ACCOUNT_LIST_FOR_ALGO_REQ = 9108,
        PROTO_SL_ACCOUNT_LIST_FOR_ALGO_RES = 9109,
        PROTO_SL_UPDATE_SHARED_CHART_REQ = 9110,
        PROTO_SL_UPDATE_SHARED_CHART_RES = 9111,
        PROTO_SL_DELETE_SHARED_CHART_REQ = 9112,
        PROTO_SL_DELETE_SHARED_CHART_RES = 9113,
        PROTO_SL_FOLLOW_SHARED_CHART_REQ = 9114,
        PROTO_SL_FOLLOW_SHARED_CHART_RES = 9115,
        PROTO_SL_FOLLOWED_SHARED_CHART_EVENT = 9116,
        /// <summary>
        /// The V1 prefix is only part of the member name. These members are numbered and serialized
        /// like every other member.
        /// </summary>
        PROTO_SL_V1_ALGO_CREATE_REQ = 9117,
        PROTO_SL_V1_ALGO_CREATE_RES = 9118,
        PROTO_SL_V1_ALGO_SAMPLE_CREATE_REQ = 9119,
        PROTO_SL_V1_ALGO_SAMPLE_CREATE_RES = 9120,
        PROTO_SL_V1_ACCESS_UPDATE_REQ = 9121,
        /// <summary>
        /// Add new members after 9122. Changing or reusing an existing number would make peers
        /// built against the old values misread the payload kind.
        /// </summary>
        PROTO_SL_V1_ACCESS_UPDATE_RES = 9122,
    }
}
