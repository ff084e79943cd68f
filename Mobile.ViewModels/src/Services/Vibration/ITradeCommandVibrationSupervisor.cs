namespace Mobile.ViewModels.Services.Vibration
{
    /// <summary>Gives haptic feedback when a trade command has been executed; started once with the connection.</summary>
    public interface ITradeCommandVibrationSupervisor
    {
    }
}
