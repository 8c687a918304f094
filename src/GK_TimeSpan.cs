/// <summary>
/// leaderboard time span
/// </summary>
public enum GK_TimeSpan
{
	/// <summary>
	/// Explicit values stay fixed on reordering; TODAY is the default.
	/// </summary>
	TODAY=0,		//ios only
	WEEK=1,			//ios only
	ALL_TIME=2,		//both
}
