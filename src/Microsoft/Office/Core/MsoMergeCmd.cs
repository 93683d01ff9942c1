/*
 * Shape merge commands, numbered from 1 with no zero member.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoMergeCmd")]
	public enum MsoMergeCmd
	{
		msoMergeUnion = 1,
		/// <summary>
		/// Combine is 2, up to fragment at 5, so the default value 0 matches no member.
		/// </summary>
		msoMergeCombine,
		msoMergeIntersect,
		msoMergeSubtract,
		msoMergeFragment
	}
}
