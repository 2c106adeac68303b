/*
 * A completed asynchronous call of the licence service is reported through one base class that
 * keeps the proxy's result array and, when Result is read, first rethrows the call's failure or
 * cancellation before returning element 0. The sixteen subclasses add nothing: each passes its
 * four arguments straight to the base and only gives one service operation an argument type of its
 * own. All constructors are internal, so only code in this assembly creates these objects, while
 * handlers anywhere can read them.
 */
using System;
using System.ComponentModel;

namespace Nordemex.MPP.Common.LicensingService
{
	/// <summary>
	/// The results of the licence web service's asynchronous calls, as its proxy hands them to the
	/// *CompletedEventHandler delegates in Reference.cs.
	/// </summary>
	public class LicensingServiceCompletedEventArgs : AsyncCompletedEventArgs
	{
		/// <summary>
		/// The values the proxy returned, kept as given; element 0 is the operation's return value.
		/// </summary>
		private readonly object[] results;

		/// <summary>
		/// The exception and cancelled flag go to AsyncCompletedEventArgs, which exposes them as
		/// Error and Cancelled.
		/// </summary>
		internal LicensingServiceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public object Result
		{
			get
			{
				// Throws TargetInvocationException wrapping Error if the call failed, or
				// InvalidOperationException if it was cancelled, so a failed or cancelled call
				// never yields a result.
				RaiseExceptionIfNecessary();
				// Returned as object; the handler casts it to the type the operation returns.
				return results[0];
			}
		}
	}

	/// <summary>
	/// One class per service operation, each named after it and passing r, e, c and u unchanged to
	/// the base.
	/// </summary>
	public class ActivateCompletedEventArgs : LicensingServiceCompletedEventArgs { internal ActivateCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class DeactivateCompletedEventArgs : LicensingServiceCompletedEventArgs { internal DeactivateCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class GetServerTimeCompletedEventArgs : LicensingServiceCompletedEventArgs { internal GetServerTimeCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class ValidateSerialCompletedEventArgs : LicensingServiceCompletedEventArgs { internal ValidateSerialCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class GetLicenseFromProfileCompletedEventArgs : LicensingServiceCompletedEventArgs { internal GetLicenseFromProfileCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class GetCELicenseCompletedEventArgs : LicensingServiceCompletedEventArgs { internal GetCELicenseCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class GetCELicense2CompletedEventArgs : LicensingServiceCompletedEventArgs { internal GetCELicense2CompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class ActivateRegisterFloatingLicenseCompletedEventArgs : LicensingServiceCompletedEventArgs { internal ActivateRegisterFloatingLicenseCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class NotifyValidatedCompletedEventArgs : LicensingServiceCompletedEventArgs { internal NotifyValidatedCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class GetCurrentActivationCountCompletedEventArgs : LicensingServiceCompletedEventArgs { internal GetCurrentActivationCountCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class DisableLicenseCompletedEventArgs : LicensingServiceCompletedEventArgs { internal DisableLicenseCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class IsLicenseDisabledCompletedEventArgs : LicensingServiceCompletedEventArgs { internal IsLicenseDisabledCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class PingLicenseServiceCompletedEventArgs : LicensingServiceCompletedEventArgs { internal PingLicenseServiceCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class EnableLicenseCompletedEventArgs : LicensingServiceCompletedEventArgs { internal EnableLicenseCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class IsMachineActivatedCompletedEventArgs : LicensingServiceCompletedEventArgs { internal IsMachineActivatedCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
	public class SendUsageReportCompletedEventArgs : LicensingServiceCompletedEventArgs { internal SendUsageReportCompletedEventArgs(object[] r, Exception e, bool c, object u) : base(r, e, c, u) { } }
}
