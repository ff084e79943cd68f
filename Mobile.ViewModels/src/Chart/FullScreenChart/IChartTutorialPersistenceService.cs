namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Интерфейс сервиса сохранения признаков обучения в настройках
    /// </summary>
    public interface IChartTutorialPersistenceService
    {
        /// <summary>
        /// Признак того, что обучение было показано
        /// </summary>
        bool IsShown { get; set; }

        /// <summary>
        /// Признак того, что в рамках текущей сессии была нажата кнопка Later, которая не сохраняется
        /// While the app session exists flag must be false by default
        /// </summary>
        bool IsPressedLaterInCurrentApplicationSession { get; set; }
    }
}
