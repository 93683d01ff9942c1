/*
 * Path segment kinds, numbered implicitly.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoSegmentType")]
	public enum MsoSegmentType
	{
		/// <summary>
		/// Value 0, with curve at 1.
		/// </summary>
		msoSegmentLine,
		msoSegmentCurve
	}
}
