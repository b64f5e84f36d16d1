// Supplies the game's training image name list, which the repository lacks; members name images and come with them.
namespace EnumList
{
    /// <summary>
    /// Null is 0, so training sheet row i loads the member with value i + 1.
    /// </summary>
    public enum Training_ImageNameEnum
    {
        Null = 0,
        TrainingImage_0,
        TrainingImage_1,
        TrainingImage_2,
    }
}
