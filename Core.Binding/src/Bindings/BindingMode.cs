namespace Core.Binding.Bindings
{
    public enum BindingMode
    {
        /// <summary>
        /// TwoWay when the target tells of its changes (a "NameChanged" event or INotifyPropertyChanged),
        /// otherwise OneWay.
        /// </summary>
        Default,
        TwoWay,
        OneWay,
        /// <summary>
        /// The target is set when the binding starts and when the data context changes, not on later
        /// property changes.
        /// </summary>
        OneTime,
        OneWayToSource,
    }
}
