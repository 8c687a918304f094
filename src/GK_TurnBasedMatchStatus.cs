/// <summary>
/// the match status, for a turn-based match.
/// </summary>
public enum GK_TurnBasedMatchStatus
{
	/// <summary>
	/// status is unknown.
	/// </summary>
	Unknown,

	/// <summary>
	/// The match is open, and multiple players should be able to join to the match at the same time.
	/// </summary>
	Open,
	/// <summary>
	/// The match has ended. During this state, a player is considered "Done" and is no longer missing their turn
	/// </summary>
	Ended,
	/// <summary>
	/// The match is was open but is set as closed. In this case, multiple players can no longer join to the match at the same time.
	/// </summary>			
	Matching,
}
