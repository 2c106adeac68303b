/*
 * Contract for a disposable options control that reports validity and modification, and can commit
 * or discard changes.
 */
using System;

namespace Nordemex.MPP.Common
{
	public interface IOptionsControl : IDisposable
	{
		bool AcceptChanges();

		void RejectChanges();

		bool IsModified
		{
			get;
		}

		bool IsValid
		{
			get;
		}

		void ShowValidationError();
	}
}
