/// <summary>
/// The mode of the iOS date and time picker
/// </summary>
public enum IOSDateTimePickerMode
{
	/// <summary>
	/// Time only
	/// </summary>
	Time = 1,
	/// <summary>
	/// Date only
	/// </summary>
	Date = 2,
	/// <summary>
	/// Date and time
	/// </summary>
	DateAndTime = 3,
	/// <summary>
	/// Countdown timer
	/// </summary>
	CountdownTimer = 4,
}
