// Supplies the game's seal name list, which the repository lacks.
/// <summary>
/// Null is 0 and each name's number is one below its value. Seal.Setting reads the number after
/// the first '_', and CardPack.AddSeal loads "Seals/" + name.
/// </summary>
public enum SealNameEnum
{
    Null = 0,
    Seal_0_A1D1,
    Seal_1_A1D2,
    Seal_2_A1D3,
    Seal_3_A2D1,
    Seal_4_A2D2,
    Seal_5_A2D3,
    Seal_6_A3D1,
    Seal_7_A3D2,
    Seal_8_A3D3,
}
