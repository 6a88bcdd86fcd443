/// <summary>
/// Indexes LipsChanger.lips, in the same order.
/// </summary>
public enum LipAnim
{
	normal,
	smile
}
