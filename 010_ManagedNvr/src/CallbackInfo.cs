/*
 * Holds the fields of one callback notification as plain integers and sorts it into a
 * CallbackType.
 */
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using DrasaBex.Aquarius.ManagedNvr;

public class CallbackInfo {
	
	public int NormalLicense;
	public int Sequence;
	public int Alert;
	public int NoGracePeriod;
	public int CheckLoginHandle;
	public int Reserved;
	public int Mode;
	public int Code;
	public uint Timestamp;
	public CallbackInfo() {
	}
	
	/// <summary>
	/// Checks the flags in a fixed priority: Reserved, then CheckLoginHandle, NoGracePeriod, Alert
	/// and NormalLicense. The first nonzero flag wins, so Alert=1 with NormalLicense=1 gives
	/// kAlert. If all five are zero the result is kUnknown.
	/// </summary>
	public DrasaBex.Aquarius.ManagedNvr.CallbackType GetCallbackType() {
		if ((this.Reserved != 0)) {
			return CallbackType.kReserved;
		}
		if ((this.CheckLoginHandle != 0)) {
			return CallbackType.kCheckLoginHandle;
		}
		if ((this.NoGracePeriod != 0)) {
			return CallbackType.kNoGracePeriod;
		}
		if ((this.Alert != 0)) {
			return CallbackType.kAlert;
		}
		if ((this.NormalLicense == 0)) {
			return CallbackType.kUnknown;
		}
		else {
			return CallbackType.kNormalLicense;
		}
	}
}
