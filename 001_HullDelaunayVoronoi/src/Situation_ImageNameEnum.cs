// Supplies the game's situation image name list, which the repository lacks; its members name images and come with them.
/// <summary>
/// Image index k loads the member with value k; 0 (Null) means "keep the current image".
/// </summary>
public enum Situation_ImageNameEnum
{
    Null = 0,
}
