namespace Mobile.Droid.miriNex.Infrastructure.Persistence
{
    /// <summary>The application as the owner of the app's shared preferences.</summary>
    public interface IDroidSharedPreferencesProvider
    {
    }
}
