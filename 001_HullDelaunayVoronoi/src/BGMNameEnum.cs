/// <summary>
/// Null holds zero, so each track's value is one above the number in its name, e.g. BGM_0_MainTheme
/// is 1.
/// </summary>
public enum BGMNameEnum
{
    Null = 0,
    BGM_0_MainTheme,
    BGM_1_BattleBasic,
    BGM_2_Sector1,
    BGM_3_EinsStartNormal,
    BGM_4_SectorDesert,
    BGM_5_SectorForest,
    BGM_6_CutSceneLegend,
    BGM_7_CutSceneTangled,
    BGM_8_CutScenePlan,
    BGM_9_CutSceneInside,
    BGM_10_SectorStation,
    BGM_11_SectorFactory,
    BGM_12_SectorPlateau,
    BGM_13_SectorCore,
}
