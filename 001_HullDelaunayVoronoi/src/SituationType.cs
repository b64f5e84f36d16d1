// Supplies the game's situation kinds, which the repository lacks; only the three the code names are known.
/// <summary>
/// Picks the situation prefab in SituationManager: Result, Selection or CardChoose.
/// </summary>
public enum SituationType
{
    Result,
    Select2,
    CardChoose1,
}
