/*
 * A plain settings holder whose defaults are set in the constructor, plus an enum of format codes.
 */
using System;

public class FileOptions
{
	public FileOptions()
	{
		this.Mode = 0;
		// Components defaults to 3, while the other numeric fields start at zero.
		this.Components = 3;
		this.Scale = 0f;
		this.Offset = 0f;
		this.Name = "";
		this.Flags = 0;
	}

	public int Mode;

	public int Components;

	public float Scale;

	public float Offset;

	public string Name;

	public int Flags;

	public enum kFormat
	{
		kSTL_ASCII = 0,
		kSTL_Binary = 1,
		kPLY_ASCII = 2,
		kPLY_Binary = 3,
		kOBJ = 4,
		kDXF_ASCII = 5,
		kDXF_Binary = 6,
		kIV_ASCII = 7,
		kDIF_XML = 8,
		kXYZ = 9
	}
}
