/// <summary>
/// Null is zero, the unset default; A1 is 1, up through Story at 10.
/// </summary>
public enum CardType
{
    Null = 0,

    A1,
    A2,
    A3,
    D1,
    D2,
    D3,
    C,
    A_random,
    D_random,
    Story,
}
