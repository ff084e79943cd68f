namespace Mobile.Domain.Services.Files
{
    /// <summary>A file held in memory: its name and its bytes.</summary>
    public sealed class File : IFile
    {
        public File(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }

        public string Name { get; }

        public byte[] Data { get; }
    }
}
