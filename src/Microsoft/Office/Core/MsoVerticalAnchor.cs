/*
 * Vertical anchor codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoVerticalAnchor")]
	public enum MsoVerticalAnchor
	{
		msoVerticalAnchorMixed = -2,
		msoAnchorTop = 1,
		/// <summary>
		/// Counts on from top's 1, so middle is 3 and the last member 5.
		/// </summary>
		msoAnchorTopBaseline,
		msoAnchorMiddle,
		msoAnchorBottom,
		msoAnchorBottomBaseLine
	}
}
