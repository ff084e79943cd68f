namespace Mobile.Views.TrendBars
{
    /// <summary>Container key of the TrendBarDrawerFactory; no code of the project calls a member of it yet.</summary>
    public interface ITrendBarDrawerFactory
    {
    }
}
