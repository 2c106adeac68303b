namespace Nordemex.MPP.Common
{
	/// <summary>Whether a schema helper's engine offers a workbench tool.</summary>
	public static class ToolEvaluator
	{
		public static bool Supports(ISchemaHelper schemaHelper, Tools tool)
		{
			return schemaHelper != null && tool != Tools.None && (schemaHelper.SupportedTools & tool) == tool;
		}

		/// <summary>The name the query analyzer calls Supports by.</summary>
		public static bool SupportsTool(ISchemaHelper schemaHelper, Tools tool)
		{
			return Supports(schemaHelper, tool);
		}
	}
}
