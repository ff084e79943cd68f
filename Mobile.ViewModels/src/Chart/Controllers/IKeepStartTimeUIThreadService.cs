namespace Mobile.ViewModels.Chart.Controllers
{
    /// <summary>
    /// Saves the current time on the left side of visible area
    /// to be able to restore position of 
    /// </summary>
    public interface IKeepStartTimeUIThreadService
    {
        void RememberStartTimeIfNeeded();

        /// <summary>
        /// False when no position was restored; remember a start time first.
        /// </summary>
        bool TryToRestoreStartTime();
    }
}
