/*
 * Card identifiers with Null as zero and every other member numbered one after the previous, so a
 * member's value follows its position, not the number in its name.
 */
using UnityEngine;

public enum CardNameEnum
{
    Null = 0,

    Card_0_Slash,
    Card_1_Laser,
    Card_2_Shot,
    Card_3_Barrier,
    Card_4_MediKit,
    Card_5_Immune,
    Card_6_TimePull,
    Card_7_TimeChoose,
    Card_8_TimePush,
    Card_9_TimeGive,
    Card_10_TimeTake,
    Card_11_TimeCost,

    // 효과 상태 카드
    Card_12_WasteSlash,
    Card_13_ChargeSlash,
    Card_14_HasteSlash,
    Card_15_WeakSlash,

    Card_16_SlowLaser,
    Card_17_FastLaser,
    Card_18_HotLaser,
    Card_19_StrongLaser,

    Card_20_WeakShot,
    Card_21_StrongShot,
    Card_22_ChargeShot,
    Card_23_SlowShot,

    Card_24_WasteBarrier,
    Card_25_ChargeBarrier,

    Card_26_HasteKit,
    Card_27_SlowKit,

    Card_28_WeakMatter,
    Card_29_StrongMatter,

    Card_30_Shot,
    Card_31_WeakShot,
    Card_32_StrongShot,
    Card_33_ChargeShot,
    Card_34_SlowShot,

    /// <summary>
    /// No explicit value is set, so this is 36, right after Card_34_SlowShot at 35, not 66 or 67.
    /// </summary>
    Card_66_Leech
}
