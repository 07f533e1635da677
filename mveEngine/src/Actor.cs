namespace mveEngine
{
    /// <summary>
    /// A person who plays in a video, known by name.
    /// </summary>
    public class Actor
    {
        public string Name { get; set; }
    }
}
