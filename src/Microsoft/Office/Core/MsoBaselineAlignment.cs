/*
 * Baseline alignment codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoBaselineAlignment")]
	public enum MsoBaselineAlignment
	{
		msoBaselineAlignMixed = -2,
		msoBaselineAlignBaseline = 1,
		/// <summary>
		/// Counts up from 1, so top is 2, center 3, and auto ends at 5.
		/// </summary>
		msoBaselineAlignTop,
		msoBaselineAlignCenter,
		msoBaselineAlignFarEast50,
		msoBaselineAlignAuto
	}
}
