/*
 * Two flip commands, numbered implicitly.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoFlipCmd")]
	public enum MsoFlipCmd
	{
		/// <summary>
		/// Value 0, with vertical at 1.
		/// </summary>
		msoFlipHorizontal,
		msoFlipVertical
	}
}
