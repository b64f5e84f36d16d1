// Supplies the game's trigger list for ConditionManager.ActiveTrigger*, which the repository lacks.
/// <summary>
/// Passed only to ConditionManager.ActiveTrigger, ActiveTrigger_Player and ActiveTrigger_Card,
/// never stored or cast, so the order carries no meaning.
/// </summary>
public enum TriggerEnum
{
    TimeFlow,
    ShieldBroken,
    CastAny,
    Turn_PStart,
    Turn_PEnd,
    TakeHit,
    CriticalDMG,
    ExhaustAny,
}
