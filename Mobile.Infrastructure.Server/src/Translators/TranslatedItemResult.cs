namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// The outcome of an asynchronous translation: the item, or a failure without one.
    /// </summary>
    public sealed class TranslatedItemResult<T>
    {
        private TranslatedItemResult(bool succeed, T item)
        {
            Succeed = succeed;
            Item = item;
        }

        public bool Succeed { get; }

        public T Item { get; }

        public static TranslatedItemResult<T> Success(T item) => new TranslatedItemResult<T>(true, item);

        public static TranslatedItemResult<T> Failed() => new TranslatedItemResult<T>(false, default);
    }
}
