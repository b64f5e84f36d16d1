// Supplies the game's situation name list, which the repository lacks; its members name situation prefabs and come with them.
/// <summary>
/// Null is 0, so sheet row c loads the member with value c + 1.
/// </summary>
public enum SituationNameEnum
{
    Null = 0,
    Situation_0_Default,
}
