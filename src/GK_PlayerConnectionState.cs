/// <summary>
/// player connection state, used for real multiplayer Games
/// </summary>
public enum GK_PlayerConnectionState
{
	/// <summary>
	/// Unknown.
	/// </summary>
	Unknown,
	/// <summary>
	/// if player is connected.
	/// </summary>
	Connected,
	/// <summary>
	/// if player disconneted.
	/// </summary>
	Disconnected,
}
