/*
 * Fill kind codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoFillType")]
	public enum MsoFillType
	{
		msoFillMixed = -2,
		msoFillSolid = 1,
		/// <summary>
		/// Continues from the explicit 1, giving patterned 2 through picture 6.
		/// </summary>
		msoFillPatterned,
		msoFillGradient,
		msoFillTextured,
		msoFillBackground,
		msoFillPicture
	}
}
