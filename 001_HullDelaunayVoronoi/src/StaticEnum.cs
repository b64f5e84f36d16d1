/// <summary>
/// Declares eleven enums of named integer constants and nothing else: no fields, methods or logic,
/// so the values matter only where other code stores, compares or casts them. No member has an
/// explicit value, so each takes its position in its enum counting from 0. Inserting, removing or
/// reordering a member therefore renumbers every member after it, and any integer already saved for
/// a later member would then name a different one. Every enum except ConceptType opens with a
/// member named Null, which is therefore 0 and is the value a zeroed field of that type holds.
/// Digits inside member names are plain text to the compiler; in some enums they equal the value
/// and in others they trail it by one, as traced below.
/// </summary>
public enum ConceptType
{
    /// <summary>
    /// Basic is first, so it is 0 and is what a ConceptType field holds before anything is
    /// assigned, since this enum has no Null member; Memory, the last, is 5.
    /// </summary>
    Basic,
    Sub,
    Change,
    SlotSelect,
    Overpay,
    Memory
}

/// <summary>
/// Members after Null are kept in ordinal alphabetical order, so a new condition placed by that
/// order pushes every later value up by one. Attacked is 1, and Weak, the last, is 87.
/// </summary>
public enum ConditionNameEnum
{
    Null,
    Attacked,//피격치가 0보다 클때
    CastAny,//카드에 키워드가 있을때
    Casting,//누군가 키워드 카드를 사용할 때 - 사용자, 사용된 키워드가 종류
    Charge,//대상 돌봄
    ComboA1,//른쪽카드 공격카드면 효과발동
    ComboA2,
    ComboA3,
    ComboD1,//오른쪽카드 방어카드면 효과발동
    ComboD2,
    ComboD3,
    CriticalDMG,//대미지치가 기본치보다 클 때
    CriticalHeal,//회복치가 기본치보다 클때, 확정회복은제외
    CriticalHurt,//소모치가 기본치보다 클때
    Crossed,//대상 교차주문
    Crossing,//발동한 카드 교차주문
    EnemyCharge,//대상 돌봄 깨진경우
    EnemyHaste,//대상 신속 깨진경우
    EnemyHealed,//대상이 회복을 받은 경우
    EnemyHurt,//대상이 소모된 경우
    EnemySlow,//대상 둔화 깨진경우
    EnemyStrong,//대상 강화 이후 약화된경우
    EnemyWaste,//대상 소모 깨진경우
    EnemyWeak,//대상 약화 이후 강화된경우
    ExactTime,//대상 정확한타이밍
    ExhaustA1,//왼쪽카드 공격카드면 효과발동
    ExhaustA2,
    ExhaustA3,
    ExhaustAny,
    ExhaustD1,//왼쪽카드 방어카드면 효과발동
    ExhaustD2,
    ExhaustD3,
    Exhausted,
    FirstCard,
    Haste,//대상 신속
    Healed,//대상 회복치가 0보다 클 때
    Hurt,//대상 소모치가 0보다 클 때
    Instant,
    LowHP,//대상 체력 30%미만
    MasteryA1,//숙련자의 공격1
    MasteryA2,
    MasteryA3,
    MasteryD1,
    MasteryD2,
    MasteryD3,
    NoCasting,//키워드 쓰지않음
    NoHit,
    OnHit,//피격치가 0보다 클때
    PayHP5,//대상 체력 5이상 소모
    /// <summary>
    /// The digit in a PayStack name is not its value: PayStack1 through PayStack9 run from 49 to
    /// 57, so the digit is the value minus 48, and PayStack3 minus PayStack1 gives 2.
    /// </summary>
    PayStack1,//대상 스택 n이상 소모
    PayStack2,
    PayStack3,
    PayStack4,
    PayStack5,
    PayStack6,
    PayStack7,
    PayStack8,
    PayStack9,
    /// <summary>
    /// PayTurn_P1 through PayTurn_P9 follow straight on at 58 to 66, so here the digit is the value
    /// minus 57.
    /// </summary>
    PayTurn_P1,
    PayTurn_P2,
    PayTurn_P3,
    PayTurn_P4,
    PayTurn_P5,
    PayTurn_P6,
    PayTurn_P7,
    PayTurn_P8,
    PayTurn_P9,
    Save,//대상 확정회복
    Seal,//나오지 않는
    Sealed,//나오지않는 카드 공패해제
    SelectedCard,
    ShieldBroken,//대상 공격주문으로 공패파괴할 때
    ShieldOn,//대상 공패
    Slow,//대상 둔화
    /// <summary>
    /// The Stack run begins at Stack2, value 74, and ends at Stack7, value 79, so here the digit is
    /// the value minus 72.
    /// </summary>
    Stack2,//돌봄, 신속, 둔화, 소모, 강화, 약화에 적용할것 - 나간 수치치
    Stack3,
    Stack4,
    Stack5,
    Stack6,
    Stack7,
    Strong,//대상 강화
    Turn_E,//전투턴에
    Turn_EEnd,//적 턴 종료할 때
    /// <summary>
    /// Ordinal order puts Turn_P (83) before Turn_PEnd (84) and Turn_PStart (85), because a name
    /// that is a prefix of a longer one sorts first.
    /// </summary>
    Turn_P,//전투턴에
    Turn_PEnd,//내 턴 종료할 때
    Turn_PStart,//내 턴 시작할 때
    Waste,//대상 소모
    Weak//대상 약화
}

/// <summary>
/// Several names here, such as Charge, Haste, Slow, Strong, Waste, Weak and CriticalDMG, also
/// appear in ConditionNameEnum, but the two are separate types with different values. Charge is 2
/// here and 4 there, and CriticalDMG is 3 here and 11 there, so an integer cast from one to the
/// other lands on a different name; only matching by name keeps the meaning.
/// </summary>
public enum Condition_CardTagNameEnum
{
    /// <summary>
    /// Null is 0 and the rest follow in ordinal alphabetical order, ending with Weak at 29; the
    /// trailing comma after Weak is legal C# and adds no member.
    /// </summary>
    Null,
    Cancel,
    Charge,//대상 다음턴에 치료
    CriticalDMG,
    CriticalHeal,
    Damage,//대상 타격
    DamageBurn,//대상 화상 대미지
    DamageMulti,//대상 여러번 공격
    DamageTrue,//대상에 무조건 공격
    EnemyCharge,//대상에 돌봄
    EnemyHaste,//대상에 신속
    EnemySlow,//대상에 둔화
    EnemyStrong,//대상에 강화
    EnemyWaste,//대상에 소모
    EnemyWeak,//대상에 약화
    Haste,//본인 다음턴 신속
    Heal,//대상 회복
    ImmuneDamage,//대상 실피해 방어
    Memory,//대상 기억
    Repair,
    Seal,//대상 특정 턴까지 봉인
    Slow,//본인 다음턴 둔화
    /// <summary>
    /// Special1 through Special4 hold 22 to 25, so the digit is the value minus 21.
    /// </summary>
    Special1,//main에만 적용할 각 캐릭터의 개성 1
    Special2,//main에만 적용할 각 캐릭터의 개성 2
    Special3,//main에만 적용할 각 캐릭터의 개성 3
    Special4,
    Strong,//본인에 강화
    TimePull,//소모치만큼 시간전진효과의 치료
    Waste,//대상에 소모
    Weak,//본인에 약화
}

/// <summary>
/// Because Null takes 0, the number after CutScene_ equals the value. Each story has a start entry
/// followed by its end entry, so story N starts at 2N−1 and ends at 2N: Story3Start is 5 and
/// Story3End is 6.
/// </summary>
public enum CutsceneNameEnum
{
    Null,
    CutScene_1_Story1Start,
    CutScene_2_Story1End,
    CutScene_3_Story2Start,
    CutScene_4_Story2End,
    CutScene_5_Story3Start,
    CutScene_6_Story3End,
    CutScene_7_Story4Start,
    CutScene_8_Story4End,
    CutScene_9_Story5Start,
    CutScene_10_Story5End
}

/// <summary>
/// Null takes 0, so every member's value is one more than the number in its name:
/// Effect_0_SlashNormal is 1 and Effect_63_PassiveOutLineEffect is 64.
/// </summary>
public enum EffectNameEnum
{
    Null,
    Effect_0_SlashNormal,                      //횡베기 보통
    Effect_1_CannonNormal,                     //대포 보통
    Effect_2_GunShotNormal,                    //단총 보통
    Effect_3_BarrierNormal,                    //방벽 보통
    Effect_4_HealNormal,                       //치료 보통
    Effect_5_DarkNormal,                       //다크 보통
    Effect_6_PlayerTurnSign,                   //턴 사인 아·군
    Effect_7_EnemyTurnSign,                    //턴 사인 적
    Effect_8_SlashLight,                       //횡베기 가·벼운
    Effect_9_SlashHeavy,                       //횡베기 무·거운
    Effect_10_CannonLight,                     //대포 가·벼운
    Effect_11_CannonHeavy,                     //대포 무·거운
    Effect_12_PoisionNormal,                   //독 보통
    Effect_13_GunShotHeavy,                    //단총 무·거운
    Effect_14_HealLight,                       //치료 가·벼운
    Effect_15_HealHeavy,                       //치료 무·거운
    Effect_16_BarrierDamageNormal,             //방벽당확 보통
    Effect_17_BarrierDamageLight,              //방벽당확 가·벼운
    Effect_18_BarrierDamageHeavy,              //방벽당확 무·거운
    Effect_19_PassiveInfoPlayerAuto,           //대기 숨·쉬기
    Effect_20_PassiveInfoEnemyAuto,            //대기숨 숨·쉬기 적
    Effect_21_PassiveInfoVirus,                //대기 바·이러스
    Effect_22_GunShotLight,                    //단총 가·벼운
    Effect_23_SelectSlot,                      //대상 선·택      - 회피
    Effect_24_Waste,                           //정신소모
    Effect_25_Charge,                          //돌봄
    Effect_26_Slow,                            //둔화
    Effect_27_Haste,                           //신속
    Effect_28_Weak,                            //약화
    Effect_29_Strong,                          //강화
    Effect_30_MemoryCardSelection,             //기억 카드 선택
    Effect_31_BarrierBreak,                    //방벽해제
    Effect_32_CardDetailScreen,                //카드선택
    Effect_33_CardUseLineEffect,               //토글온일때 카드뽑기줄
    Effect_34_BurnDamage,                      //턴종료시 화상뎀지
    Effect_35_MapLineEffect,                   //이동가능) 맵 라인 이펙트
    Effect_36_CardPackDisplayLimit,            //카드팩) 2가지 이상 카드팩 표시할 수 없을 때
    Effect_37_MapRewardLineEffect,             //보상연쇄) 라인 색 찐하게하기
    Effect_38_SectorOpening,                   //구역전환) 구역 전환할 때
    Effect_39_GunLineEffect,                   //주문) 희망사항 라인 이펙트
    Effect_40_LampOnNotice,                    //행동포인트 0일때 깜빡거리는 램프 두개, 줄기를 0일때는 숨겨준다.
    Effect_41_NextButtonLock,                  //다음버튼) 자물쇠 로테이션
    Effect_42_PresetLock,                      //프리셋덱) 값 변경에 비활인 표시
    Effect_43_PuzzleNextButtonLock,            //진행버튼 할성화 이펙트
    Effect_44_SlotBasicCardEnhance,            //기본주문 강화가능
    Effect_45_Phasing,                         //위상차 이펙트
    /// <summary>
    /// The eleven StandardClear entries run in step, so StandardClearK has value 47 plus K.
    /// StandardClear0 is 47 and StandardClear10 is 57, so adding an index 0 to 10 to StandardClear0
    /// yields the matching member.
    /// </summary>
    Effect_46_StandardClear0,                  //기준 클리어 보상
    Effect_47_StandardClear1,                  //기준 클리어 보상
    Effect_48_StandardClear2,                  //기준 클리어 보상
    Effect_49_StandardClear3,                  //기준 클리어 보상
    Effect_50_StandardClear4,                  //기준 클리어 보상
    Effect_51_StandardClear5,                  //기준 클리어 보상
    Effect_52_StandardClear6,                  //기준 클리어 보상
    Effect_53_StandardClear7,                  //기준 클리어 보상
    Effect_54_StandardClear8,                  //기준 클리어 보상
    Effect_55_StandardClear9,                  //기준 클리어 보상
    Effect_56_StandardClear10,                 //기준 클리어 보상
    Effect_57_TrainingDone,                    //(VAR버전)
    Effect_58_LowHPScreen,                     //체력 30프로 이하
    Effect_59_PassiveInLineEffect,             //전환 이펙트(재생, 치료)(강화, 신속같은 것은 반대로)
    Effect_60_CharacterExhausted,              //캐릭터 효과
    Effect_61_PoisonOn,                        //독계열
    Effect_62_RegenerationOn,                  //재생계열
    Effect_63_PassiveOutLineEffect             //전환 이펙트(사용 끝 및 턴마다 감소)
}

/// <summary>
/// Unlike EffectNameEnum, the number after Enemy_ equals the value, since Null holds 0 and Enemy_1
/// follows it; Enemy_387_Dummy is 387. The species and level parts repeat across members (SlimeBlue
/// level1 appears as Enemy_1, Enemy_136 and Enemy_306), so only the full member identifies one
/// entry.
/// </summary>
public enum EnemyNameEnum
{
    Null,
    /// <summary>
    /// From Enemy_1 to Enemy_270 the members come in runs of five, level1 to level5. Within that
    /// span (value − 1) mod 5 + 1 gives the level in the name: Enemy_137 gives 136 mod 5 = 1, plus
    /// 1 = level2.
    /// </summary>
    Enemy_1_SlimeBlue_level1,
    Enemy_2_SlimeBlue_level2,
    Enemy_3_SlimeBlue_level3,
    Enemy_4_SlimeBlue_level4,
    Enemy_5_SlimeBlue_level5,
    Enemy_6_SlimeGreen_level1,
    Enemy_7_SlimeGreen_level2,
    Enemy_8_SlimeGreen_level3,
    Enemy_9_SlimeGreen_level4,
    /// <summary>
    /// In some runs the fifth member carries a different name from the four before it, as
    /// Enemy_10_EinsBlack_level5 follows four SlimeGreen entries, so grouping by value range and
    /// grouping by name disagree there.
    /// </summary>
    Enemy_10_EinsBlack_level5,
    Enemy_11_SlimePurple_level1,
    Enemy_12_SlimePurple_level2,
    Enemy_13_SlimePurple_level3,
    Enemy_14_SlimePurple_level4,
    Enemy_15_SlimePurple_level5,
    Enemy_16_SlimeRed_level1,
    Enemy_17_SlimeRed_level2,
    Enemy_18_SlimeRed_level3,
    Enemy_19_SlimeRed_level4,
    Enemy_20_SlimeRed_level5,
    Enemy_21_SlimeSand_level1,
    Enemy_22_SlimeSand_level2,
    Enemy_23_SlimeSand_level3,
    Enemy_24_SlimeSand_level4,
    Enemy_25_SlimeSand_level5,
    Enemy_26_SlimeBlack_level1,
    Enemy_27_SlimeBlack_level2,
    Enemy_28_SlimeBlack_level3,
    Enemy_29_SlimeBlack_level4,
    Enemy_30_SlimeBlack_level5,
    Enemy_31_FactoryRobot_level1,
    Enemy_32_FactoryRobot_level2,
    Enemy_33_FactoryRobot_level3,
    Enemy_34_FactoryRobot_level4,
    Enemy_35_FactoryRobot_level5,
    Enemy_36_FactoryRobotYellow_level1,
    Enemy_37_FactoryRobotYellow_level2,
    Enemy_38_FactoryRobotYellow_level3,
    Enemy_39_FactoryRobotYellow_level4,
    Enemy_40_FactoryRobotYellow_level5,
    Enemy_41_FactoryRobotRusted_level1,
    Enemy_42_FactoryRobotRusted_level2,
    Enemy_43_FactoryRobotRusted_level3,
    Enemy_44_FactoryRobotRusted_level4,
    Enemy_45_FactoryRobotRusted_level5,
    Enemy_46_MinionBlue_level1,
    Enemy_47_MinionBlue_level2,
    Enemy_48_MinionBlue_level3,
    Enemy_49_MinionBlue_level4,
    Enemy_50_MinionBlue_level5,
    Enemy_51_MinionDesert_level1,
    Enemy_52_MinionDesert_level2,
    Enemy_53_MinionDesert_level3,
    Enemy_54_MinionDesert_level4,
    Enemy_55_MinionDesert_level5,
    Enemy_56_MinionRed_level1,
    Enemy_57_MinionRed_level2,
    Enemy_58_MinionRed_level3,
    Enemy_59_MinionRed_level4,
    Enemy_60_MinionRed_level5,
    Enemy_61_FactoryRobotElite_level1,
    Enemy_62_FactoryRobotElite_level2,
    Enemy_63_FactoryRobotElite_level3,
    Enemy_64_FactoryRobotElite_level4,
    Enemy_65_FactoryRobotElite_level5,
    Enemy_66_SpaceLynx_level1,
    Enemy_67_SpaceLynx_level2,
    Enemy_68_SpaceLynx_level3,
    Enemy_69_SpaceLynx_level4,
    Enemy_70_EinsElite_level5,
    Enemy_71_SlimePurple_level1,
    Enemy_72_SlimePurple_level2,
    Enemy_73_SlimePurple_level3,
    Enemy_74_SlimePurple_level4,
    Enemy_75_SlimePurple_level5,
    Enemy_76_ScorpionForest_level1,
    Enemy_77_ScorpionForest_level2,
    Enemy_78_ScorpionForest_level3,
    Enemy_79_ScorpionForest_level4,
    Enemy_80_ScorpionForest_level5,
    Enemy_81_ScorpionDesert_level1,
    Enemy_82_ScorpionDesert_level2,
    Enemy_83_ScorpionDesert_level3,
    Enemy_84_ScorpionDesert_level4,
    Enemy_85_ScorpionDesert_level5,
    Enemy_86_Thoth_level1,
    Enemy_87_Thoth_level2,
    Enemy_88_Thoth_level3,
    Enemy_89_Thoth_level4,
    Enemy_90_Thoth_level5,
    Enemy_91_VoidTraveler_level1,
    Enemy_92_VoidTraveler_level2,
    Enemy_93_VoidTraveler_level3,
    Enemy_94_VoidTraveler_level4,
    Enemy_95_VoidTraveler_level5,
    Enemy_96_DroneBlack_level1,
    Enemy_97_DroneBlack_level2,
    Enemy_98_DroneBlack_level3,
    Enemy_99_DroneBlack_level4,
    Enemy_100_DroneBlack_level5,
    Enemy_101_DogbotSmall_level1,
    Enemy_102_DogbotSmall_level2,
    Enemy_103_DogbotSmall_level3,
    Enemy_104_DogbotSmall_level4,
    Enemy_105_NullElite_level5,
    Enemy_106_ForestScorpion_level1,
    Enemy_107_ForestScorpion_level2,
    Enemy_108_ForestScorpion_level3,
    Enemy_109_ForestScorpion_level4,
    Enemy_110_ForestScorpion_level5,
    Enemy_111_Drone_level1,
    Enemy_112_Drone_level2,
    Enemy_113_Drone_level3,
    Enemy_114_Drone_level4,
    Enemy_115_Drone_level5,
    Enemy_116_DroneElite_level1,
    Enemy_117_DroneElite_level2,
    Enemy_118_DroneElite_level3,
    Enemy_119_DroneElite_level4,
    Enemy_120_DosElite_level5,
    Enemy_121_DroneRusted_level1,
    Enemy_122_DroneRusted_level2,
    Enemy_123_DroneRusted_level3,
    Enemy_124_DroneRusted_level4,
    Enemy_125_DroneRusted_level5,
    Enemy_126_MossBearForest_level1,
    Enemy_127_MossBearForest_level2,
    Enemy_128_MossBearForest_level3,
    Enemy_129_MossBearForest_level4,
    Enemy_130_MossBearForest_level5,
    Enemy_131_RobotScorpion_level1,
    Enemy_132_RobotScorpion_level2,
    Enemy_133_RobotScorpion_level3,
    Enemy_134_RobotScorpion_level4,
    Enemy_135_NullBlack_level5,
    Enemy_136_SlimeBlue_level1,
    Enemy_137_SlimeBlue_level2,
    Enemy_138_SlimeBlue_level3,
    Enemy_139_SlimeBlue_level4,
    Enemy_140_SlimeBlue_level5,
    Enemy_141_SlimeGreen_level1,
    Enemy_142_SlimeGreen_level2,
    Enemy_143_SlimeGreen_level3,
    Enemy_144_SlimeGreen_level4,
    Enemy_145_SlimeGreen_level5,
    Enemy_146_SlimePurple_level1,
    Enemy_147_SlimePurple_level2,
    Enemy_148_SlimePurple_level3,
    Enemy_149_SlimePurple_level4,
    Enemy_150_SlimePurple_level5,
    Enemy_151_SlimeRed_level1,
    Enemy_152_SlimeRed_level2,
    Enemy_153_SlimeRed_level3,
    Enemy_154_SlimeRed_level4,
    Enemy_155_SlimeRed_level5,
    Enemy_156_SlimeSand_level1,
    Enemy_157_SlimeSand_level2,
    Enemy_158_SlimeSand_level3,
    Enemy_159_SlimeSand_level4,
    Enemy_160_EinsWhite_level5,
    Enemy_161_SlimeBlack_level1,
    Enemy_162_SlimeBlack_level2,
    Enemy_163_SlimeBlack_level3,
    Enemy_164_SlimeBlack_level4,
    Enemy_165_SlimeBlack_level5,
    Enemy_166_FactoryRobot_level1,
    Enemy_167_FactoryRobot_level2,
    Enemy_168_FactoryRobot_level3,
    Enemy_169_FactoryRobot_level4,
    Enemy_170_FactoryRobot_level5,
    Enemy_171_FactoryYellow_level1,
    Enemy_172_FactoryYellow_level2,
    Enemy_173_FactoryYellow_level3,
    Enemy_174_FactoryYellow_level4,
    Enemy_175_FactoryYellow_level5,
    Enemy_176_FactoryRusted_level1,
    Enemy_177_FactoryRusted_level2,
    Enemy_178_FactoryRusted_level3,
    Enemy_179_FactoryRusted_level4,
    Enemy_180_NullWhite_level5,
    Enemy_181_MinionBlue_level1,
    Enemy_182_MinionBlue_level2,
    Enemy_183_MinionBlue_level3,
    Enemy_184_MinionBlue_level4,
    Enemy_185_DosWhite_level5,
    Enemy_186_MinionDesert_level1,
    Enemy_187_MinionDesert_level2,
    Enemy_188_MinionDesert_level3,
    Enemy_189_MinionDesert_level4,
    Enemy_190_MinionDesert_level5,
    Enemy_191_MinionRed_level1,
    Enemy_192_MinionRed_level2,
    Enemy_193_MinionRed_level3,
    Enemy_194_MinionRed_level4,
    Enemy_195_MinionRed_level5,
    Enemy_196_Dogbot_level1,
    Enemy_197_Dogbot_level2,
    Enemy_198_Dogbot_level3,
    Enemy_199_Dogbot_level4,
    Enemy_200_Dogbot_level5,
    Enemy_201_SpaceLynx_level1,
    Enemy_202_SpaceLynx_level2,
    Enemy_203_SpaceLynx_level3,
    Enemy_204_SpaceLynx_level4,
    Enemy_205_SpaceLynx_level5,
    Enemy_206_SpacePanther_level1,
    Enemy_207_SpacePanther_level2,
    Enemy_208_SpacePanther_level3,
    Enemy_209_SpacePanther_level4,
    Enemy_210_SpacePanther_level5,
    Enemy_211_ScorpionForest_level1,
    Enemy_212_ScorpionForest_level2,
    Enemy_213_ScorpionForest_level3,
    Enemy_214_ScorpionForest_level4,
    Enemy_215_ScorpionForest_level5,
    Enemy_216_ScorpionDesert_level1,
    Enemy_217_ScorpionDesert_level2,
    Enemy_218_ScorpionDesert_level3,
    Enemy_219_ScorpionDesert_level4,
    Enemy_220_ScorpionDesert_level5,
    Enemy_221_Troth_level1,
    Enemy_222_Troth_level2,
    Enemy_223_Troth_level3,
    Enemy_224_Troth_level4,
    Enemy_225_Troth_level5,
    Enemy_226_VoidTraveler_level1,
    Enemy_227_VoidTraveler_level2,
    Enemy_228_VoidTraveler_level3,
    Enemy_229_VoidTraveler_level4,
    Enemy_230_VoidTraveler_level5,
    Enemy_231_Morae_level1,
    Enemy_232_Morae_level2,
    Enemy_233_Morae_level3,
    Enemy_234_Morae_level4,
    Enemy_235_Morae_level5,
    Enemy_236_FactoryYellow_level1,
    Enemy_237_FactoryYellow_level2,
    Enemy_238_FactoryYellow_level3,
    Enemy_239_FactoryYellow_level4,
    Enemy_240_FactoryYellow_level5,
    Enemy_241_DogbotSmall_level1,
    Enemy_242_DogbotSmall_level2,
    Enemy_243_DogbotSmall_level3,
    Enemy_244_DogbotSmall_level4,
    Enemy_245_DogbotSmall_level5,
    Enemy_246_DroneMoss_level1,
    Enemy_247_DroneMoss_level2,
    Enemy_248_DroneMoss_level3,
    Enemy_249_DroneMoss_level4,
    Enemy_250_DosBlack_level5,
    Enemy_251_Drone_level1,
    Enemy_252_Drone_level2,
    Enemy_253_Drone_level3,
    Enemy_254_Drone_level4,
    Enemy_255_Drone_level5,
    Enemy_256_DroneRusted_level1,
    Enemy_257_DroneRusted_level2,
    Enemy_258_DroneRusted_level3,
    Enemy_259_DroneRusted_level4,
    Enemy_260_DroneRusted_level5,
    Enemy_261_MossBearForest_level1,
    Enemy_262_MossBearForest_level2,
    Enemy_263_MossBearForest_level3,
    Enemy_264_MossBearForest_level4,
    Enemy_265_MossBearForest_level5,
    Enemy_266_MossBearDesert_level1,
    Enemy_267_MossBearDesert_level2,
    Enemy_268_MossBearDesert_level3,
    Enemy_269_MossBearDesert_level4,
    Enemy_270_MossBearDesert_level5,
    Enemy_271_ForestScorpion_level1,
    /// <summary>
    /// From Enemy_271 to Enemy_305 the runs have one to three members and the levels no longer
    /// cycle in fives, so the mod-5 reading above does not hold; Enemy_305_MossBearDesert_level3
    /// stands alone.
    /// </summary>
    Enemy_272_RedSlime_level1,
    Enemy_273_ScorpionForest_level1,
    Enemy_274_FactoryRobot_level1,
    Enemy_275_SpaceLynx_level1,
    Enemy_276_MinionDesert_level1,
    Enemy_277_MinionDesert_level2,
    Enemy_278_Drone_level1,
    Enemy_279_Drone_level2,
    Enemy_280_SlimeGreen_level1,
    Enemy_281_SlimeGreen_level2,
    Enemy_282_ScorpionForest_level1,
    Enemy_283_ScorpionForest_level2,
    Enemy_284_FactoryRobotElite_level1,
    Enemy_285_FactoryRobotElite_level2,
    Enemy_286_Thoth_level2,
    Enemy_287_SpaceScorpion_level1,
    Enemy_288_SpaceScorpion_level2,
    Enemy_289_SpaceScorpion_level3,
    Enemy_290_SlimeSand_level1,
    Enemy_291_SlimeSand_level2,
    Enemy_292_SlimeSand_level3,
    Enemy_293_SlimeBlack_level1,
    Enemy_294_SlimeBlack_level2,
    Enemy_295_SlimeBlack_level3,
    Enemy_296_FactoryRobotRusted_level1,
    Enemy_297_FactoryRobotRusted_level2,
    Enemy_298_FactoryRobotRusted_level3,
    Enemy_299_DroneRusted_level1,
    Enemy_300_DroneRusted_level2,
    Enemy_301_DroneRusted_level3,
    Enemy_302_DogbotSmall_level1,
    Enemy_303_DogbotSmall_level2,
    Enemy_304_DogbotSmall_level3,
    Enemy_305_MossBearDesert_level3,
    /// <summary>
    /// Enemy_306 to Enemy_333 come in runs of four, level1 to level4, so here (value − 306) mod 4 +
    /// 1 gives the level: Enemy_319 gives 13 mod 4 = 1, plus 1 = level2.
    /// </summary>
    Enemy_306_SlimeBlue_level1,
    Enemy_307_SlimeBlue_level2,
    Enemy_308_SlimeBlue_level3,
    Enemy_309_SlimeBlue_level4,
    Enemy_310_SlimePurple_level1,
    Enemy_311_SlimePurple_level2,
    Enemy_312_SlimePurple_level3,
    Enemy_313_SlimePurple_level4,
    Enemy_314_SlimeGreen_level1,
    Enemy_315_SlimeGreen_level2,
    Enemy_316_SlimeGreen_level3,
    Enemy_317_SlimeGreen_level4,
    Enemy_318_FactoryRusted_level1,
    Enemy_319_FactoryRusted_level2,
    Enemy_320_FactoryRusted_level3,
    Enemy_321_FactoryRusted_level4,
    Enemy_322_MinionBlue_level1,
    Enemy_323_MinionBlue_level2,
    Enemy_324_MinionBlue_level3,
    Enemy_325_MinionBlue_level4,
    Enemy_326_DroneMoss_level1,
    Enemy_327_DroneMoss_level2,
    Enemy_328_DroneMoss_level3,
    Enemy_329_DroneMoss_level4,
    Enemy_330_Drone_level1,
    Enemy_331_Drone_level2,
    Enemy_332_Drone_level3,
    Enemy_333_Drone_level4,
    Enemy_334_RobotScorpion_level4,
    /// <summary>
    /// Enemy_335 to Enemy_340 reuse six level5 names that also appear earlier (EinsBlack at both 10
    /// and 335), so a lookup by the text after the number can match two members.
    /// </summary>
    Enemy_335_EinsBlack_level5,
    Enemy_336_EinsWhite_level5,
    Enemy_337_DosBlack_level5,
    Enemy_338_DosWhite_level5,
    Enemy_339_NullBlack_level5,
    Enemy_340_NullWhite_level5,
    Enemy_341_MossBearForest_level1,
    Enemy_342_MossBearForest_level2,
    Enemy_343_MossBearForest_level3,
    Enemy_344_MossBearForest_level4,
    Enemy_345_MossBearForest_level5,
    Enemy_346_VoidTraveler_level5,
    Enemy_347_AI,
    /// <summary>
    /// Training entries run from Training_0 at 348 to Training_38 at 386, so training index n maps
    /// to value 348 + n; Enemy_387_Dummy follows as the last member.
    /// </summary>
    Enemy_348_Training_0,
    Enemy_349_Training_1,
    Enemy_350_Training_2,
    Enemy_351_Training_3,
    Enemy_352_Training_4,
    Enemy_353_Training_5,
    Enemy_354_Training_6,
    Enemy_355_Training_7,
    Enemy_356_Training_8,
    Enemy_357_Training_9,
    Enemy_358_Training_10,
    Enemy_359_Training_11,
    Enemy_360_Training_12,
    Enemy_361_Training_13,
    Enemy_362_Training_14,
    Enemy_363_Training_15,
    Enemy_364_Training_16,
    Enemy_365_Training_17,
    Enemy_366_Training_18,
    Enemy_367_Training_19,
    Enemy_368_Training_20,
    Enemy_369_Training_21,
    Enemy_370_Training_22,
    Enemy_371_Training_23,
    Enemy_372_Training_24,
    Enemy_373_Training_25,
    Enemy_374_Training_26,
    Enemy_375_Training_27,
    Enemy_376_Training_28,
    Enemy_377_Training_29,
    Enemy_378_Training_30,
    Enemy_379_Training_31,
    Enemy_380_Training_32,
    Enemy_381_Training_33,
    Enemy_382_Training_34,
    Enemy_383_Training_35,
    Enemy_384_Training_36,
    Enemy_385_Training_37,
    Enemy_386_Training_38,
    Enemy_387_Dummy
}

/// <summary>
/// Null is 0 and the three named entries take 1 to 3, matching their name numbers.
/// </summary>
public enum EnvironmentNameEnum
{
    Null,
    Environment_1_GainMaxHealth,
    Environment_2_DotDMG,
    Environment_3_DotHeal
}

/// <summary>
/// Null takes 0, so each map's value is its name number plus one: Map_0_Test is 1 and
/// Map_37_Training is 38.
/// </summary>
public enum MapNameEnum
{
    Null,
    Map_0_Test,
    /// <summary>
    /// Story maps are grouped by story, with as many sectors as the story number, giving 1+2+3+4+5
    /// = 15 entries. Story N Sector1 therefore sits at name number N(N−1)/2 + 1: Story4Sector1 is
    /// Map_7, value 8.
    /// </summary>
    Map_1_Story1Sector1,
    Map_2_Story2Sector1,
    Map_3_Story2Sector2,
    Map_4_Story3Sector1,
    Map_5_Story3Sector2,
    Map_6_Story3Sector3,
    Map_7_Story4Sector1,
    Map_8_Story4Sector2,
    Map_9_Story4Sector3,
    Map_10_Story4Sector4,
    Map_11_Story5Sector1,
    Map_12_Story5Sector2,
    Map_13_Story5Sector3,
    Map_14_Story5Sector4,
    Map_15_Story5Sector5,
    /// <summary>
    /// The twenty Standard1 to Standard4 entries form five blocks of four, one per suffix. Standard
    /// k of block b (0-based, Green first) is Map_(15 + 4b + k): Standard3_Desert is b = 2, k = 3,
    /// giving Map_26, value 27.
    /// </summary>
    Map_16_Standard1_Green,
    Map_17_Standard2_Green,
    Map_18_Standard3_Green,
    Map_19_Standard4_Green,
    Map_20_Standard1_Forest,
    Map_21_Standard2_Forest,
    Map_22_Standard3_Forest,
    Map_23_Standard4_Forest,
    Map_24_Standard1_Desert,
    Map_25_Standard2_Desert,
    Map_26_Standard3_Desert,
    Map_27_Standard4_Desert,
    Map_28_Standard1_Factory,
    Map_29_Standard2_Factory,
    Map_30_Standard3_Factory,
    Map_31_Standard4_Factory,
    Map_32_Standard1_Pink,
    Map_33_Standard2_Pink,
    Map_34_Standard3_Pink,
    Map_35_Standard4_Pink,
    /// <summary>
    /// Map_36_Standard5 is the only Standard5 entry and has no suffix, so the block formula above
    /// does not reach it.
    /// </summary>
    Map_36_Standard5,
    Map_37_Training
}

/// <summary>
/// Null is 0, so Node_0_Default is 1 and Node_7_Portal is 8; the name number is the value minus
/// one.
/// </summary>
public enum NodeNameEnum
{
    Null,
    Node_0_Default,
    Node_1_Boss,
    Node_2_Start,
    Node_3_Chest,
    Node_4_MiddleBoss,
    Node_5_Quest,//피의 보물 이벤트
    Node_6_Lab,//실험실 : 카드팩 구입
    Node_7_Portal
}

/// <summary>
/// Null (0) and Portrait_2_Null (3) are separate members, so a test for the Null member does not
/// match Portrait_2_Null. The name number is the value minus one here as well.
/// </summary>
public enum PortraitNameEnum
{
    Null,
    Portrait_0_Eins,
    Portrait_1_Dos,
    Portrait_2_Null
}

/// <summary>
/// Presets come in three blocks of six, and each block's first word matches a portrait name: Eins
/// entries take values 1 to 6, Dos 7 to 12 and Null-prefixed ones 13 to 18. Each block opens with
/// its Default entry, so block b (0-based) starts at value 6b + 1, and Preset_9_DosInstant is block
/// 1, offset 3, value 10.
/// </summary>
public enum PresetNameEnum
{
    Null,
    Preset_0_EinsDefault,
    Preset_1_EinsTime,
    Preset_2_EinsBerserk,
    Preset_3_EinsVampire,
    Preset_4_EinsForge,
    Preset_5_EinsMemory,
    Preset_6_DosDefault,
    Preset_7_DosMulti,
    Preset_8_DosMemory,
    Preset_9_DosInstant,
    Preset_10_DosChaser,
    Preset_11_DosTechnic,
    Preset_12_NullDefault,
    Preset_13_NullCrafts,
    Preset_14_NullIgnite,
    Preset_15_NullMemory,
    Preset_16_NullSurvive,
    Preset_17_NullInfinity
}
