namespace DrasaBex.Aquarius.Core.Contexts
{
    /// <summary>
    ///   A labelled anatomy (a mask label and its name).
    /// </summary>
    public class AnatomyLabel
    {
        public AnatomyLabel(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }

        public override string ToString()
        {
            return Id + ":" + Name;
        }
    }
}
