/*
 * Warp format codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	/// <summary>
	/// TypeIdentifier matches this type to the interop type by GUID and name, so its numbering must
	/// not drift from that type.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoWarpFormat")]
	public enum MsoWarpFormat
	{
		msoWarpFormatMixed = -2,
		msoWarpFormat1 = 0,
		/// <summary>
		/// Each member's value is one less than its suffix, counting from msoWarpFormat1 at 0, so
		/// msoWarpFormat37 is 36.
		/// </summary>
		msoWarpFormat2,
		msoWarpFormat3,
		msoWarpFormat4,
		msoWarpFormat5,
		msoWarpFormat6,
		msoWarpFormat7,
		msoWarpFormat8,
		msoWarpFormat9,
		msoWarpFormat10,
		msoWarpFormat11,
		msoWarpFormat12,
		msoWarpFormat13,
		msoWarpFormat14,
		msoWarpFormat15,
		msoWarpFormat16,
		msoWarpFormat17,
		msoWarpFormat18,
		msoWarpFormat19,
		msoWarpFormat20,
		msoWarpFormat21,
		msoWarpFormat22,
		msoWarpFormat23,
		msoWarpFormat24,
		msoWarpFormat25,
		msoWarpFormat26,
		msoWarpFormat27,
		msoWarpFormat28,
		msoWarpFormat29,
		msoWarpFormat30,
		msoWarpFormat31,
		msoWarpFormat32,
		msoWarpFormat33,
		msoWarpFormat34,
		msoWarpFormat35,
		msoWarpFormat36,
		msoWarpFormat37
	}
}
