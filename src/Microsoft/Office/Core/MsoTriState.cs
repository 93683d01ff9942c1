/*
 * Tri-state codes in which the true member is -1, not 1.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTriState")]
	public enum MsoTriState
	{
		msoTrue = -1,
		/// <summary>
		/// Each implicit value follows the member above it, so msoFalse is 0 and msoCTrue is 1.
		/// </summary>
		msoFalse,
		msoCTrue,
		msoTriStateToggle = -3,
		msoTriStateMixed = -2
	}
}
