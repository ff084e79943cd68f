namespace Mobile.Droid.miriNex.Services.MainActivity
{
    using MainActivity = Mobile.Droid.miriNex.Views.Main.MainActivity;

    /// <summary>The current main activity, read on the main thread.</summary>
    public interface IMainThreadMainActivityProvider
    {
        MainActivity MainActivity { get; }
    }
}
