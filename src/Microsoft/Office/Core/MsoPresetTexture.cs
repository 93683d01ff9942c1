/*
 * Preset texture codes exchanged as integers with COM.
 */
namespace Microsoft.Office.Core
{
	/// <summary>
	/// The TypeIdentifier attribute lets this local enum stand for the interop type with that GUID
	/// and name, so its members must match that type exactly.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoPresetTexture")]
	public enum MsoPresetTexture
	{
		msoPresetTextureMixed = -2,
		msoTexturePapyrus = 1,
		/// <summary>
		/// Each later member is one higher than the one above, so canvas is 2 and medium wood 24,
		/// and inserting or reordering a member shifts every value after it.
		/// </summary>
		msoTextureCanvas,
		msoTextureDenim,
		msoTextureWovenMat,
		msoTextureWaterDroplets,
		msoTexturePaperBag,
		msoTextureFishFossil,
		msoTextureSand,
		msoTextureGreenMarble,
		msoTextureWhiteMarble,
		msoTextureBrownMarble,
		msoTextureGranite,
		msoTextureNewsprint,
		msoTextureRecycledPaper,
		msoTextureParchment,
		msoTextureStationery,
		msoTextureBlueTissuePaper,
		msoTexturePinkTissuePaper,
		msoTexturePurpleMesh,
		msoTextureBouquet,
		msoTextureCork,
		msoTextureWalnut,
		msoTextureOak,
		msoTextureMediumWood
	}
}
