// 로봇 이니셔티브 성격 우선순위
public enum Aggression
{
    VeryAggro = 0,
    Aggro,
    Normal,
    Control,
    VeryControl,
}
