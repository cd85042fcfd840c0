/// <summary>
/// Three video zone kinds, numbered 0 to 2, with None as 0.
/// </summary>
public enum ADCVideoZoneType
{
    None = 0,
    Interstitial = 1,
    V4VC = 2
}
