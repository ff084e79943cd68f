namespace Mobile.Domain.Partner
{
    /// <summary>
    ///     Represent storage for some attribution data
    /// </summary>
    public interface IMiriNexIBParametersStorage
    {
        /// <summary>
        ///     MiriNex username 
        /// </summary>
        string Nickname { get; }

        /// <summary>
        ///     During broker activation procedure new user can receive https link.
        /// </summary>
        string InviteLink { get; }
        
        /// <summary>
        ///     Timestamp when the Partner ID request was sent to the server
        /// </summary>
        ulong? PartnerIdRequestTimestamp { get; }
        
        /// <summary>
        /// Held as a string; SetPartnerId writes it, and Clear drops it along with the other
        /// attribution data. The time of the request for it is tracked separately in
        /// PartnerIdRequestTimestamp.
        /// </summary>
        string PartnerId { get; }

        /// <summary>
        ///     Set username during new user registation. Valid for Invite users
        /// </summary>
        /// <param name="nickname"> User nickname </param>
        void SetNicknameParameter(string nickname);

        /// <summary>
        ///     Set invite link
        /// </summary>
        /// <param name="inviteLink"> Parsed url from *.deeplink.me invite link </param>
        void SetInviteLink(string inviteLink);

        /// <summary>
        ///     Set partner Id request timestamp
        /// </summary>
        /// <param name="timestamp"> Partner request message send timestamp </param>
        void SetPartnerIdRequestTimestamp(ulong? timestamp);

        /// <summary>
        ///     Set partner Id. Valid for IB user only
        /// </summary>
        /// <param name="partnerId"> Partner Id </param>
        void SetPartnerId(string partnerId);

        /// <summary>
        ///     Clear attribution data
        /// </summary>
        void Clear();
    }
}
