/*
 * Node editing codes, declared with no initializers.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoEditingType")]
	public enum MsoEditingType
	{
		/// <summary>
		/// The first member defaults to 0, and the rest follow as 1, 2 and 3.
		/// </summary>
		msoEditingAuto,
		msoEditingCorner,
		msoEditingSmooth,
		msoEditingSymmetric
	}
}
