/*
 * Enum of JSON binary tags; Array, Class and Value are 1 to 3, so IntValue through FloatValue
 * continue as 4 to 7.
 */
namespace UTNotifications
{
	public enum JSONBinaryTag
	{
		Array = 1,
		Class = 2,
		Value = 3,


		IntValue,
		DoubleValue,
		BoolValue,
		FloatValue
	}
}
