namespace mveEngine
{
    /// <summary>
    /// A person who worked on a video behind the camera, known by name.
    /// </summary>
    public class CrewMember
    {
        public string Name { get; set; }
    }
}
