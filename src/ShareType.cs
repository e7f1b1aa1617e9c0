/// <summary>
/// Lists four share targets, the first being the native one.
/// </summary>
public enum ShareType {
    Native,
    Facebook,
    Twitter,
    Whatsapp
}
