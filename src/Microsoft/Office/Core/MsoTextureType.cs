/*
 * Texture source codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTextureType")]
	public enum MsoTextureType
	{
		msoTextureTypeMixed = -2,
		msoTexturePreset = 1,
		/// <summary>
		/// Takes 2, one past preset's explicit 1.
		/// </summary>
		msoTextureUserDefined
	}
}
