// Supplies the game's original-card name list, which the repository lacks; its members name card prefabs and come with them.
/// <summary>
/// CardManager.MakeIndexList skips position 0 and reads the sheet index from part [2] of each
/// later name (Card_Original_&lt;index&gt;_T&lt;tier&gt;_&lt;Name&gt;). No member may be -1.
/// </summary>
public enum Card_OriginalNameEnum
{
    Null = 0,
    Card_Original_11_T0_Strike,
    Card_Original_12_T0_Recoil,
    Card_Original_13_T1_Patch,
    Card_Original_140_T0_BasicAttack,
}
