using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Trading.Commands
{
    /// <summary>
    /// A command that changes the volume of an existing position (null when it opens a new one).
    /// </summary>
    public interface IAffectingPositionVolumeCommand
    {
        IPosition Position { get; }
    }
}
