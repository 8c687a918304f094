using UnityEngine.UI;

/// <summary>
/// The game's own Text, as Images is its own Image.
/// </summary>
public class Texts : Text
{
}
