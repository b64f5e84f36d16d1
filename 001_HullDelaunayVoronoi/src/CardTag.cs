public enum CardTag
{
    /// <summary>
    /// IgnoreWaste is 0, so an unset tag field reads as IgnoreWaste.
    /// </summary>
    IgnoreWaste = 0,
    IgnoreCharge,
    IgnoreHaste,
    IgnoreSlow,
    IgnoreStrong,
    IgnoreWeak,
    After,
    IgnoreSeal,
    Stealth,
    Auto,
    Instant, // 슬롯 안먹는 방식
    Virus, // 보유 바이러스, 전투 바이러스 활성화시간 즉각 반응
    Echo, // 소모품, 카드매니저에 저장되지 않고, 매매 불가, 새로운 전투가 진입될시 다시 생김, Dictinary 중복 방지용 EchoRank 로 관리
    Overpay, // 그 비용이 123 이든 8888이든, 슬롯당 1장 최대 슬롯 소지수까지 고정확장해 놓는 방식
    PayTime,
    PayStack,
    PayHP,
    Memory,
    IgnoreAll,
    ExhaustBonus,
    SelectSlot,
}
