using Mobile.Domain.Persistence;

namespace Mobile.Domain.Invite
{
    /// <summary>
    /// Keeps InvitedTradersCountMemento per PellaRo; all behaviour comes from PerPellaroMementoBase.
    /// </summary>
    public class InvitedTradersCountPerPellaRoMemento : PerPellaroMementoBase<InvitedTradersCountMemento>
    {
    }
}
