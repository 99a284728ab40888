/*
 * Carries fifteen public boolean switches, Option1 through Option15, with a private native pointer
 * field alongside them.
 */
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class FeatureFlags {
	
	public bool Option1;
	public bool Option2;
	public bool Option3;
	public bool Option4;
	public bool Option5;
	public bool Option6;
	public bool Option7;
	public bool Option8;
	public bool Option9;
	public bool Option10;
	public bool Option11;
	public bool Option12;
	public bool Option13;
	public bool Option14;
	public bool Option15;
	unsafe private a2f* native;
}
