/// <summary>
/// Three quality levels, numbered 0 to 2 in declaration order.
/// </summary>
public enum WaterQuality{
		Low,
		Medium,
		High
}
