namespace Mobile.ViewModels.Base
{
    /// <summary>A page that stays open when the CId connection is lost.</summary>
    public interface ICidConnectionIndependentPageViewModel
    {
    }
}
