/// <summary>
/// Three track kinds, with None as the zero default.
/// </summary>
public enum TrackType{
    None,
    Common,
    Special
}
