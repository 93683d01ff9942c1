/*
 * Text orientation codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTextOrientation")]
	public enum MsoTextOrientation
	{
		msoTextOrientationMixed = -2,
		msoTextOrientationHorizontal = 1,
		/// <summary>
		/// From here the values count up from 1, so upward is 2, vertical 5 and the last member 6.
		/// </summary>
		msoTextOrientationUpward,
		msoTextOrientationDownward,
		msoTextOrientationVerticalFarEast,
		msoTextOrientationVertical,
		msoTextOrientationHorizontalRotatedFarEast
	}
}
