namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    /// <summary>
    /// The employment status translator.
    /// </summary>
    public interface IEmploymentStatusTranslator
    {
        /// <summary>
        /// The method translates a protocol element into a corresponding domain entity.
        /// </summary>
        /// <param name="proto">The protocol element to be translated.</param>
        /// <returns>The translated domain entity.</returns>
        IEmploymentStatus ToDomain(ProtoCIDPellaroEmploymentStatus proto);

        /// <summary>
        /// The method translates the domain entity into a protocol element.
        /// </summary>
        /// <param name="value">The domain entity to be translated.</param>
        /// <returns>The translated protocol element.</returns>
        ProtoCIDPellaroEmploymentStatus ToProto(IEmploymentStatus value);
    }
}
