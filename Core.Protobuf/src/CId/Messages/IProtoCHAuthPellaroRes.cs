namespace Core.Protobuf.CId.Messages
{
    /// <summary>
    /// An answer to one of the sign-in requests; it carries the profile of the signed-in user.
    /// </summary>
    public interface IProtoCHAuthPellaroRes
    {
        ProtoCHPellaroProfile PellaroProfile { get; }
    }
}
