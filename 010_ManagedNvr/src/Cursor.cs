/// <summary>
/// Wraps a native cursor pointer and forwards count and indexed item queries to it, with GetFirst
/// reading index zero.
/// </summary>
public class Cursor
{
	public unsafe Cursor(CursorHandle* self)
	{
		this.handle = self;
	}

	public unsafe int GetCount()
	{
		return Module1.Cursor_GetCount(this.handle);
	}

	public unsafe int GetItemAt(int index)
	{
		return Module1.Cursor_GetItemAt(this.handle, index);
	}

	public unsafe int GetFirst()
	{
		return Module1.Cursor_GetItemAt(this.handle, 0);
	}

	internal unsafe CursorHandle* handle;
}
