namespace Nordemex.MPP.Common
{
	/// <summary>
	/// The tree kinds the query analyzer compares as int: file spaces, table spaces, resource queues
	/// and table partitions are tagged with these NodeKind values when the tree is filled.
	/// </summary>
	public static class TDNodeKind
	{
		public const int Teradata_FileSpace = (int)NodeKind.FileSpace;
		public const int Teradata_FileSpace_root = (int)NodeKind.FileSpaces;
		public const int Teradata_TableSpace = (int)NodeKind.TableSpace;
		public const int Teradata_TableSpace_root = (int)NodeKind.TableSpaces;
		public const int Teradata_ResourceQueue = (int)NodeKind.ResourceQueue;
		public const int Teradata_ResourceQueue_root = (int)NodeKind.ResourceQueues;
		public const int Teradata_Table_Partition = (int)NodeKind.TablePartition;
		public const int Teradata_Table_Partition_root = (int)NodeKind.TablePartitions;
	}

	/// <summary>Values of a procedure definition row's return data type.</summary>
	public static class ProcedureTags
	{
		/// <summary>No return type (the empty entry of the data type lists).</summary>
		public const int None = 0;
	}
}
