namespace Mobile.ViewModels.Controls.Protections
{
    public interface IMinStopLossPipsValueValidator
    {
        /// <summary>
        /// The minimal-distance error for stop-loss pips; the guaranteed distance applies to a guaranteed
        /// stop loss. Null when the pips keep the distance or there is none.
        /// </summary>
        string GetErrorOrNull(bool isGuaranteedStopLoss, decimal pipsValue, decimal? guaranteedStopLossMinDistance,
            decimal? stopLossMinDistance);
    }
}
