/// <summary>
/// Audio SubItem pick mode.
/// </summary>
public enum AudioPickSubItemMode
{
	/// <summary>
	/// The adio pickmode disabled.
	/// </summary>
	Disabled,
	/// <summary>
	/// The random.
	/// </summary>
	Random,

	/// <summary>
	/// Random. But not same clip twice in a row.
	/// </summary>
	RandomNotSameTwice,

	/// <summary>
	/// On each play it picks the next clips in the list. Then starts over.
	/// </summary>
	Sequence,

	/// <summary>
	/// Sequence, but random start in the list first time pick.
	/// </summary>
	SequenceWithRandomStart,

	/// <summary>
	/// All clips are played simultaneously. Either by starting other clips at playtime of first clip. (AudioSubItemAllTimedMode.Time) 
	/// Or first clip would wait for all other items to finish playing. (AudioSubItemAllTimedMode.Length)
	/// </summary>
	AllSimultaneously,

	/// <summary>
	/// Two (or more) items are played simultaneously. Next round, takes the next clips and plays those. Then starts over.
	/// </summary>
	TwoSimultaneously,

	/// <summary>
	/// start the playing of a loop Sequence
	/// </summary>
	StartLoopSequenceWithFirst


}

/// <summary>
/// Audio SubItem type.
/// </summary>
public enum AudioSubItemType
{
	/// <summary>
	/// The clip.
	/// </summary>
	Clip,
	/// <summary>
	/// The item.
	/// </summary>
	Item,



}
