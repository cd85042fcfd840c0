/// <summary>
/// Three quality levels, Low, Medium and High, numbered 0 to 2.
/// </summary>
public enum WaterQuality
{
    Low = 0,
    Medium = 1,
    High = 2
}
