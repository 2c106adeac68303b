namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Answers whether a server (its schema helper, or the feature set it reports) has a feature.
	/// </summary>
	public static class ServerFeatureEvaluator
	{
		public static bool Supports(this ServerFeatures features, ServerFeatures feature)
		{
			return feature != ServerFeatures.None && (features & feature) == feature;
		}

		public static bool Supports(ISchemaHelper schemaHelper, ServerFeatures feature)
		{
			return schemaHelper != null && Supports(schemaHelper.Features, feature);
		}

		public static bool SupportsFeature(ISchemaHelper schemaHelper, ServerFeatures feature)
		{
			return Supports(schemaHelper, feature);
		}

		public static bool CanCommentOn(ISchemaHelper schemaHelper, CommentableObjects kind)
		{
			return schemaHelper != null && kind != CommentableObjects.None && (schemaHelper.CommentableObjectTypes & kind) == kind;
		}
	}
}
