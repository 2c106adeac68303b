
/*
 * Extends a scriptable entity with the name of the object a synonym refers to, set by the
 * constructor or later.
 */
namespace VALRILIN.Generators.Base
{
    public class ScriptableEntitySynonym : ScriptableEntity
    {
        public ScriptableEntitySynonym() : base() { }
        public ScriptableEntitySynonym(ObjectListEntity baseEntry, string refObjectName)
            : base(baseEntry)
        {
            RefObjectName = refObjectName;
        }
        public string RefObjectName { get; set; }
    }
}
