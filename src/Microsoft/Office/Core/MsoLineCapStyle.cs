/*
 * Line cap codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoLineCapStyle")]
	public enum MsoLineCapStyle
	{
		msoLineCapMixed = -2,
		msoLineCapSquare = 1,
		/// <summary>
		/// Round is 2 and flat 3, counting on from square's 1.
		/// </summary>
		msoLineCapRound,
		msoLineCapFlat
	}
}
