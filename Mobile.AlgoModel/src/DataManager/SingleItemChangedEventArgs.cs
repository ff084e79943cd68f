/*
 * Describes a live bar change: Append for a bar with a later open time, Update for a replaced last
 * bar, with that bar's index.
 */
namespace Mobile.AlgoModel.DataManager
{
    public enum SingleItemChangedEventArgsAction
    {
        Append,
        Update
    }

    public sealed class SingleItemChangedEventArgs
    {
        public SingleItemChangedEventArgs(SingleItemChangedEventArgsAction action, int index)
        {
            Action = action;
            Index = index;
        }

        public SingleItemChangedEventArgsAction Action { get; }

        public int Index { get; }
    }
}
