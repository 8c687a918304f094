/// <summary>
/// for multiplayer invitation responses
/// </summary>
public enum GK_InviteRecipientResponse
{
	/// <summary>
	/// Accepted.
	/// </summary>
	Accepted=0, //同意

	/// <summary>
	/// Declined
	/// </summary>
	Declined=1, // 拒绝

	/// <summary>
	/// Invite send failed
	/// </summary>
	Failed=2,	// 失败
	/// <summary>
	/// Incompatible version couldn't accept my invitation
	/// </summary>
	Incompatible=3,
	/// <summary>
	/// Disconnected
	/// </summary>
	UnableToConnect=4,

	/// <summary>
	/// reached , but no answer
	/// </summary>
	NoAnswer =5
	


}
