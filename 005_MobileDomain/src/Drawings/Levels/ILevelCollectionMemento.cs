namespace Mobile.Domain.Drawings.Levels
{
    /// <summary>
    /// Saved snapshot of level settings.
    /// </summary>
    public interface ILevelCollectionMemento
    {
        DrawingLevelMemento[] Levels { get; set; }
    }
}
