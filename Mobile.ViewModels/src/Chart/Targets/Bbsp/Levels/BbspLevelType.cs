/*
 * Five kinds of Bbsp level: support, primary and secondary resist, target and pivot.
 */
namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
   public enum BbspLevelType
   {
      Support,
      PrimaryResist,
      SecondaryResist,
      Target,
      Pivot
   }
}
