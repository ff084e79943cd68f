/*
 * Lists font weight names from Thin to UltraBlack; synonym pairs such as ExtraLight and UltraLight
 * are separate members, with distinct values 1 and 2.
 */
namespace Core.Tools.Chart
{
    public enum FontWeight
    {
        Thin,
        ExtraLight,
        UltraLight,
        Light,
        Normal,
        Regular,
        Medium,
        DemiBold,
        SemiBold,
        Bold,
        ExtraBold,
        UltraBold,
        Black,
        Heavy,
        ExtraBlack,
        UltraBlack
    }
}
