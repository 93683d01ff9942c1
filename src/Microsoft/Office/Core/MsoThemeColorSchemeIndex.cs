/*
 * Theme color slot indexes, starting at 1.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoThemeColorSchemeIndex")]
	public enum MsoThemeColorSchemeIndex
	{
		msoThemeDark1 = 1,
		/// <summary>
		/// Slots count up by one from dark 1, so accent 1 is 5, accent 6 is 10 and followed
		/// hyperlink is 12.
		/// </summary>
		msoThemeLight1,
		msoThemeDark2,
		msoThemeLight2,
		msoThemeAccent1,
		msoThemeAccent2,
		msoThemeAccent3,
		msoThemeAccent4,
		msoThemeAccent5,
		msoThemeAccent6,
		msoThemeHyperlink,
		msoThemeFollowedHyperlink
	}
}
