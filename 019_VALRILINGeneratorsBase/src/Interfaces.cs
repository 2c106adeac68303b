
/*
 * Declares the contracts shared by generator wizard parts. Pages and connection controls report
 * whether they are valid and can show their errors. A wizard exposes a flag for refreshing its
 * object list. Enums name the wizard stages, the target object kinds and the target databases.
 */
namespace VALRILIN.Generators.Base
{
    public interface IDDLGeneratorWizardPage
    {
        bool IsValid { get; }
        void ShowValidationError();
        string Caption { get; }
    }

    public enum GeneratorWizardStage
    {
        BeforeRetrievingObjectList,
        BeforeGenerating,
    }

    public interface IConversionWizard
    {
        bool RefreshObjectList { get; set; }
    }

    public interface IConnectionPropsControl
    {
        bool IsValid { get; }
        void ShowValidationErrors();
        bool Connect();
        string ConnectionString { get; }
    }

    /// <summary>
    /// Unknown is 0, so a field of this type that was never set reads as Unknown.
    /// </summary>
    public enum TargetObjectType
    {
        Unknown = 0,
        Table = 1,
        View = 2,
        MaterializedView = 3,
        Sequence = 4,
        Synonym = 5
    }

    public enum TargetDBType
    {
        Unknown = 0,
        Netezza = 1,
        Greenplum = 2,
        Teradata = 3,
        HUGEdata = 4,
        ParAccel = 5,
        Redshift = 6
    }
}
