/// <summary>
/// Original is zero, the default for an unset field; Expand1 is one.
/// </summary>
public enum CardPackType
{
    Original = 0,
    Expand1,
}
