/// <summary>
/// Null takes zero, the enum's default, and every later member counts up by one, so each value is
/// one above its name's number: CardEffect_0_CardAvailable is 1 and CardEffect_19_CardRepair is 20.
/// </summary>
public enum CardEffectNameEnum
{
    Null = 0,

    // Basic
    CardEffect_0_CardAvailable,
    CardEffect_1_CardConditionLock,
    CardEffect_2_CardExhaust,
    CardEffect_3_CardDarkMatter,
    CardEffect_4_CardTimeWhite,

    CardEffect_5_CardChange,
    CardEffect_6_CardStackUp,
    CardEffect_7_CardCooldownLock,
    CardEffect_8_AutoCastPassive,
    CardEffect_9_VirusPassive,
    CardEffect_10_SlotSealed,
    CardEffect_11_OverPay,
    CardEffect_12_CardStoryLock,
    CardEffect_13_SmallLockIcon,
    CardEffect_14_CardAvailableTier1,
    CardEffect_15_CardAvailableTier2,
    CardEffect_16_CardAvailableTier3,
    CardEffect_17_CardAvailableTier4,
    CardEffect_18_CardStoryLock2,
    CardEffect_19_CardRepair,
}
