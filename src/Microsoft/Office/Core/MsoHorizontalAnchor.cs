/*
 * Horizontal anchor codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoHorizontalAnchor")]
	public enum MsoHorizontalAnchor
	{
		msoHorizontalAnchorMixed = -2,
		msoAnchorNone = 1,
		/// <summary>
		/// Takes 2, one past the explicit 1.
		/// </summary>
		msoAnchorCenter
	}
}
