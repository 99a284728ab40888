/*
 * Plain container of seven ints, two strings and two bools with no logic. Unset fields keep the
 * defaults 0, null and false.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

public class ProcessingOptions
{
	public int Option1;

	public int Option2;

	public int Option3;

	public int Option4;

	public int Option5;

	public int Option6;

	public int Option7;

	public string Text1;

	public string Text2;

	public bool Flag1;

	public bool Flag2;
}
