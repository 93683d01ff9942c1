/*
 * Auto-size codes exchanged as plain integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoAutoSize")]
	public enum MsoAutoSize
	{
		msoAutoSizeMixed = -2,
		msoAutoSizeNone = 0,
		/// <summary>
		/// Takes 1, and the next member 2, following the explicit 0.
		/// </summary>
		msoAutoSizeShapeToFitText,
		msoAutoSizeTextToFitShape
	}
}
