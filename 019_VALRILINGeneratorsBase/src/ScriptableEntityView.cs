
/*
 * Extends a scriptable entity with a view's definition text, which is given once to the
 * constructor and can only be read afterwards.
 */
namespace VALRILIN.Generators.Base
{
    public class ScriptableEntityView : ScriptableEntity
    {
        private string definition = string.Empty;

        public ScriptableEntityView(ObjectListEntity baseEntry, string definition)
            : base(baseEntry)
        {
            this.definition = definition;
        }

        public string Definition
        {
            get
            {
                return definition;
            }
        }
    }
}
