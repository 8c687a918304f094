/// <summary>
/// The format in which you would like to load the image form the gallery
/// </summary>
public enum IOSGalleryLoadImageFormat  {

	/// <summary>
	/// PNG
	/// </summary>
	PNG=0,
	/// <summary>
	/// JPEG with a compression of 90%
	/// </summary>
	JPEG=1,
}
