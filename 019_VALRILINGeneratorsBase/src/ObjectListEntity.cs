using System.Collections.Generic;

namespace VALRILIN.Generators.Base
{
    /// <summary>
    /// One object of the source catalog as listed for selection: its id (unique within its list),
    /// owner, schema, name and comment.
    /// </summary>
    public class ObjectListEntity
    {
        public ObjectListEntity()
        {
            Owner = Schema = Name = Description = string.Empty;
        }

        public ObjectListEntity(long id, string owner, string schema, string name, string description)
        {
            ID = id;
            Owner = owner;
            Schema = schema;
            Name = name;
            Description = description;
        }

        public long ID { get; set; }
        public string Owner { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Schema) ? Name : Schema + "." + Name;
        }
    }

    public class ObjectListEntityList : List<ObjectListEntity>
    {
        /// <summary>
        /// First entry with the given id, or null.
        /// </summary>
        public ObjectListEntity FindById(long id)
        {
            return Find(e => e != null && e.ID == id);
        }

        /// <summary>
        /// First entry whose owner, schema and name all match exactly, or null.
        /// </summary>
        public ObjectListEntity FindByName(string owner, string schema, string name)
        {
            return Find(e => e != null && e.Owner == owner && e.Schema == schema && e.Name == name);
        }
    }

    /// <summary>
    /// A source object read in full, ready to be scripted for the target; the generator adds
    /// warnings and errors about it to Messages.
    /// </summary>
    public class ScriptableEntity : ObjectListEntity
    {
        private readonly List<GeneratorMessage> messages = new List<GeneratorMessage>();

        public ScriptableEntity() : base() { }

        public ScriptableEntity(ObjectListEntity baseEntry)
            : base(baseEntry.ID, baseEntry.Owner, baseEntry.Schema, baseEntry.Name, baseEntry.Description)
        {
        }

        public List<GeneratorMessage> Messages
        {
            get { return messages; }
        }
    }

    public class ScriptableEntityList : List<ScriptableEntity>
    {
        /// <summary>
        /// First entry with the given id, or null.
        /// </summary>
        public ScriptableEntity FindById(long id)
        {
            return Find(e => e != null && e.ID == id);
        }

        /// <summary>
        /// First entry whose schema and name match exactly, or null.
        /// </summary>
        public ScriptableEntity FindByName(string schema, string name)
        {
            return Find(e => e != null && e.Schema == schema && e.Name == name);
        }
    }

    /// <summary>
    /// A sequence: a source sequence, or one made for an auto-increment (identity) column. It is
    /// built while the object lists are read, so it already sits in the ObjectListEntityList and
    /// is passed on as it is when scripted.
    /// </summary>
    public class ScriptableEntitySequence : ScriptableEntity
    {
        public ScriptableEntitySequence() : base()
        {
            StartWith = 1;
            IncrementBy = 1;
            MinValue = 1;
            MaxValue = long.MaxValue;
            DataTypeName = TargetDataTypeName = string.Empty;
        }

        public ScriptableEntitySequence(ObjectListEntity baseEntry) : base(baseEntry)
        {
            StartWith = 1;
            IncrementBy = 1;
            MinValue = 1;
            MaxValue = long.MaxValue;
            DataTypeName = TargetDataTypeName = string.Empty;
        }

        public long StartWith { get; set; }
        public int IncrementBy { get; set; }
        public long MinValue { get; set; }
        public long MaxValue { get; set; }
        public bool Cycle { get; set; }
        public string DataTypeName { get; set; }
        public string TargetDataTypeName { get; set; }
    }

    /// <summary>
    /// A note the generator leaves on an entity, shown to the user after scripting.
    /// </summary>
    public class GeneratorMessage
    {
        public enum MessageSeverity
        {
            Error,
            Warning
        }

        public GeneratorMessage(MessageSeverity severity, string message)
        {
            Severity = severity;
            Message = message;
        }

        public MessageSeverity Severity { get; private set; }
        public string Message { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}: {1}", Severity, Message);
        }
    }
}
