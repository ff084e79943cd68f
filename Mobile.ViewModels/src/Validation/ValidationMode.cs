namespace Mobile.ViewModels.Validation
{
    public enum ValidationMode
    {
        /// <summary>Errors of a property show once it has changed; a general change shows all.</summary>
        OnPropertyChanged,
        /// <summary>Errors show only for properties changed by name.</summary>
        OnExactPropertyChanged,
        /// <summary>All errors show from the start.</summary>
        Always
    }
}
