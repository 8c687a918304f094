/// <summary>
/// Turn based game participant status
/// </summary>
public  enum GK_TurnBasedParticipantStatus
{
	/// <summary>
	/// Unknown status
	/// </summary>
	Unknown,
	/// <summary>
	/// Participant is invited.
	/// </summary>
	Invited,
	/// <summary>
	/// Participant has declined.
	/// </summary>
	Declined,
	/// <summary>
	/// Participant is matching.
	/// </summary>
	Matching,
	/// <summary>
	/// he player is the activePlayer of the match. These players should be prompted to take turns 
	/// (possibly in parallel, if multiplayerParticipationType is MultiplayerConstants.MultiplayerParticipationType.Auto, the default).
	/// </summary>
	Active,
	/// <summary>
	/// This player has completed all their turns for the time being. 
	/// They should not be prompted to take further turns, turn-based match updates.
	/// </summary>
	Done
}
