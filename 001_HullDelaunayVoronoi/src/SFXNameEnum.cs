// Supplies the game's SFX name list, which the repository lacks; only the members the code names are known.
/// <summary>
/// Null is 0 and each name's number is one below its value, as in the sibling name enums. The
/// names must match clips in Resources/SFXs. The values are stored in UISound components, so they
/// are written out.
/// </summary>
public enum SFXNameEnum
{
    Null = 0,
    SFX_47_CardGrab = 48,
    SFX_48_CardPutDown = 49,
}
