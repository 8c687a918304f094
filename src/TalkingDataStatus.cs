using UnityEngine;

/// <summary>
/// Marks the "Client" object for the TalkingData analytics, which UIControoler creates.
/// </summary>
public class TalkingDataStatus : MonoBehaviour
{
}
