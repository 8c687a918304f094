/// <summary>
/// match send data mode
/// </summary>
public enum GK_MatchSendDataMode
{
	///<summary>
	/// Guaranteed can uses UDP.
	/// </summary>
	RELIABLE,


	/// <summary>
	/// No guaranteed, can uses TCP
	/// </summary>
	UNRELIABLE		
}
