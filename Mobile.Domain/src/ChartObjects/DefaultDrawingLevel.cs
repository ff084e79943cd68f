namespace Mobile.Domain.ChartObjects
{
    /// <summary>
    /// A level a new drawing starts with: its ratio and whether it is shown.
    /// </summary>
    public class DefaultDrawingLevel
    {
        public DefaultDrawingLevel(double value, bool isEnabled)
        {
            Value = value;
            IsEnabled = isEnabled;
        }

        public double Value { get; }

        public bool IsEnabled { get; }
    }
}
