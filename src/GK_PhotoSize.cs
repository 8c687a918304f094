/// <summary>
/// For player load Photos
/// </summary>
public enum GK_PhotoSize{
	/// <summary>
	/// Small is 0, so an unset size loads the 50x50 photo.
	/// </summary>
	GKPhotoSizeSmall,   // faster to load, result = 50x50 px
	GKPhotoSizeNormal	// slower to load , result = 256x256px
}
