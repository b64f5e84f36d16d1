// Supplies the game's training name list and the EnumList namespace, which the repository lacks; members name training prefabs and come with them.
namespace EnumList
{
    /// <summary>
    /// Null is 0, so training sheet row i loads the member with value i + 1.
    /// </summary>
    public enum TrainingNameEnum
    {
        Null = 0,
        Training_0_Basic,
        Training_1_Application,
        Training_2_Tips,
    }
}
