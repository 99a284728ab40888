/*
 * Contract for reading a volume's sizes, spacing, origin, bit depth, name and labels, and for
 * getting a raw pointer to its bytes.
 */
using System.Runtime.InteropServices;

unsafe public interface IVolumeMetrics {
	int GetWidth();
	int GetHeight();
	int GetDepth();
	int GetChannels();
	int GetStride();
	int GetOffset();
	int GetPitch();
	int GetRank();
	int GetCount();
	int GetDimension(int index);
	int GetLength(int first, int second);
	/// <summary>
	/// Returns a raw byte pointer, so both implementers and callers need unsafe code.
	/// </summary>
	byte* GetBuffer();
	void Transform(ref Point3D source, ref Point3D target);
	int GetSlices();
	int GetRows();
	int GetColumns();
	string GetName();
	int Locate(ref Point3D point);
	float GetSpacingX();
	float GetSpacingY();
	float GetSpacingZ();
	float GetOriginX();
	int GetBitDepth();
	string GetUnits();
	string GetLabel();
	float GetScale();
	/// <summary>
	/// U1 marshals the bool as a single byte rather than a four-byte Win32 BOOL.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	bool IsValid();
	[return: MarshalAs(UnmanagedType.U1)]
	bool IsEmpty();
}
