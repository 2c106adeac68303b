namespace Nordemex.MPP.Common
{
	/// <summary>Whether a server's groups or users carry an attribute (as its schema helper reports).</summary>
	public static class UserGroupFeatureEvaluator
	{
		public static bool GroupSupports(ISchemaHelper schemaHelper, UserGroupAttribute attribute)
		{
			return schemaHelper != null && attribute != UserGroupAttribute.None && (schemaHelper.SupportedGroupAttributes & attribute) == attribute;
		}

		public static bool UserSupports(ISchemaHelper schemaHelper, UserGroupAttribute attribute)
		{
			return schemaHelper != null && attribute != UserGroupAttribute.None && (schemaHelper.SupportedUserAttributes & attribute) == attribute;
		}
	}
}
