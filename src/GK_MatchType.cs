/// <summary>
///type of matches that are part of Game Center
/// </summary>
public enum GK_MatchType
{
	/// <summary>
	/// A turn-based match, players take turns making moves for each player (like chess).
	/// </summary>
	TurnBased,
	/// <summary>
	/// A real-time match, all players are connected during gameplay to allow for fast-paced interaction.
	/// </summary>
	RealTime			
}
