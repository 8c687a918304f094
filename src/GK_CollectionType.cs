/// <summary>
/// collection type
/// </summary>
public enum GK_CollectionType{
	GLOBAL=1,  //ios only
	/// <summary>
	/// FRIENDS is 0, so an unset field defaults to friends.
	/// </summary>
	FRIENDS =0 //both
}
