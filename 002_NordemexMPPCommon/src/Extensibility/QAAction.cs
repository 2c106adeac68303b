namespace Nordemex.MPP.Common.Extensibility
{
	/// <summary>
	/// Actions supported by QA.
	/// </summary>
	public enum QAAction
	{
		/// <summary>
		/// None is 0, so an unset action defaults to None.
		/// </summary>
		None,
		CreateQueryTab,
		GetObjectList,
		RefreshObjectList,
		BringOwnerToFront,
		ChangeConnectionString,
        // Names the query analyzer uses
        AddTabPage = CreateQueryTab,
        SetChangeConnectionString = ChangeConnectionString,
    }
}
