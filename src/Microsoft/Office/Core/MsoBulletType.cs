/*
 * Bullet kind codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoBulletType")]
	public enum MsoBulletType
	{
		msoBulletMixed = -2,
		msoBulletNone = 0,
		/// <summary>
		/// Numbered 1 after the explicit 0, then 2 and 3.
		/// </summary>
		msoBulletUnnumbered,
		msoBulletNumbered,
		msoBulletPicture
	}
}
