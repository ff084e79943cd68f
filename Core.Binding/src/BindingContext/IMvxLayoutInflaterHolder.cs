namespace Core.Binding.BindingContext
{
    /// <summary>
    /// Gives item views the means to inflate their layouts; the platform's binding context implements
    /// it with the platform's inflater.
    /// </summary>
    public interface IMvxLayoutInflaterHolder
    {
    }
}
