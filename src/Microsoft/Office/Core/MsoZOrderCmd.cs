/*
 * Z-order commands, numbered implicitly from 0.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoZOrderCmd")]
	public enum MsoZOrderCmd
	{
		msoBringToFront,
		msoSendToBack,
		/// <summary>
		/// Values follow declaration order, from 0 for bring to front through 5 for the last
		/// member.
		/// </summary>
		msoBringForward,
		msoSendBackward,
		msoBringInFrontOfText,
		msoSendBehindText
	}
}
