/*
 * Line join codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoLineJoinStyle")]
	public enum MsoLineJoinStyle
	{
		msoLineJoinMixed = -2,
		msoLineJoinRound = 1,
		/// <summary>
		/// Bevel is 2 and miter 3, counting on from round's 1.
		/// </summary>
		msoLineJoinBevel,
		msoLineJoinMiter
	}
}
