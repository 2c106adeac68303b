namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Script generation stage
	/// </summary>
	/// <remarks>
	/// This type is used within the context of a 
	/// IGenerateCreateDDL.AddDDLStatements method.  It allows the method to know where it is in the
	/// script generation process.  This can be useful when the placement of statements
	/// within the script matters.
	/// </remarks>
	public enum ScriptGenerationStage : int
	{
		/// <summary>
		/// The script generation process is before the object's own statement.
		/// </summary>
		BeforeObject,
		
		/// <summary>
		/// The script gneration process is after the object's own statement.
		/// </summary>
		AfterObject,

		// Other names callers use for the two stages
		Begin = BeforeObject, Creation = BeforeObject, BeforeScriptGeneration = BeforeObject,
		End = AfterObject, Completion = AfterObject, RightAfterScriptGeneration = AfterObject,
		Header = BeforeObject,
		Footer = AfterObject,
		StageStart = BeforeObject,
		StageFinish = AfterObject,
		Post = AfterObject,
	}
}
