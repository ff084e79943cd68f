/*
 * Holds one process-wide raise strategy, starting as the direct strategy until SetInstance
 * replaces it for every later caller.
 */
namespace Core.Tools.NotifyPropertyChanged
{
    public static class NotifyPropertyChangedRaiseStrategy
    {
        public static void SetInstance(INotifyPropertyChangedRaiseStrategy strategy)
        {
            Instance = strategy;
        }

        public static INotifyPropertyChangedRaiseStrategy Instance { get; private set; }
            = new DirectNotifyPropertyChangedRaiseStrategy();
    }
}
