/// <summary>
/// Allocates a 76-byte native block and runs its native constructor on it, freeing the block if
/// that constructor throws; a null allocation leaves handle null.
/// </summary>
public class CameraSettings
{
	public unsafe CameraSettings()
	{
		CameraHandle* memory = (CameraHandle*)Module1.NativeNew(76U);
		bool constructed = false;
		CameraHandle* result;
		try
		{
			if (memory != null)
			{
				result = Module1.CameraSettings_Construct(memory);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.NativeDelete((void*)memory, 76U);
			}
		}
		this.handle = result;
	}

	internal unsafe CameraHandle* handle;
}
