/*
 * Numbers each server call a request can name, as a protobuf-net enum that runs from 1 through 58
 * with one member per number and no gaps. Only the number crosses the wire, as a varint, so the
 * value rather than the member name identifies the call. Each ProtoEnum Value repeats its member's
 * constant, and the two must stay equal.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  /// <summary>
  /// RpcRequest.rpcType: which call a request makes. The numbers are the protocol; the server
  /// stand-in reads them from this enum. New calls take new numbers at the end.
  /// </summary>
  [pro::ProtoContract(Name=@"RpcType")]
  public enum RpcType {
      
    /// <summary>
    /// No member is 0, so default(RpcType), which is what a fresh variable or unset field holds,
    /// names no call. The first real call is 1.
    /// </summary>
    [pro::ProtoEnum(Name=@"GetServerTime", Value=1)]
    GetServerTime = 1,
      
    [pro::ProtoEnum(Name=@"GetCurrentUser", Value=2)]
    GetCurrentUser = 2,
      
    [pro::ProtoEnum(Name=@"GetUserInfo", Value=3)]
    GetUserInfo = 3,
      
    [pro::ProtoEnum(Name=@"GetTransferToken", Value=4)]
    GetTransferToken = 4,
      
    [pro::ProtoEnum(Name=@"TransferProfile", Value=5)]
    TransferProfile = 5,
      
    [pro::ProtoEnum(Name=@"LinkProfile", Value=6)]
    LinkProfile = 6,
      
    [pro::ProtoEnum(Name=@"SaveTutorial", Value=7)]
    SaveTutorial = 7,
      
    [pro::ProtoEnum(Name=@"SavePlayerName", Value=8)]
    SavePlayerName = 8,
      
    [pro::ProtoEnum(Name=@"LevelUpUser", Value=9)]
    LevelUpUser = 9,
      
    [pro::ProtoEnum(Name=@"PurchaseItem", Value=10)]
    PurchaseItem = 10,
      
    [pro::ProtoEnum(Name=@"PurchaseItemInShop", Value=11)]
    PurchaseItemInShop = 11,
      
    [pro::ProtoEnum(Name=@"PurchaseItemInSpecialShop", Value=12)]
    PurchaseItemInSpecialShop = 12,
      
    [pro::ProtoEnum(Name=@"UnlockSpecialShopSlot", Value=13)]
    UnlockSpecialShopSlot = 13,
      
    [pro::ProtoEnum(Name=@"RefreshSpecialShop", Value=14)]
    RefreshSpecialShop = 14,
      
    [pro::ProtoEnum(Name=@"CheckTransaction", Value=15)]
    CheckTransaction = 15,
      
    [pro::ProtoEnum(Name=@"VerifyBilling", Value=16)]
    VerifyBilling = 16,
      
    [pro::ProtoEnum(Name=@"CheckMails", Value=17)]
    CheckMails = 17,
      
    [pro::ProtoEnum(Name=@"CollectMailItem", Value=18)]
    CollectMailItem = 18,
      
    [pro::ProtoEnum(Name=@"CollectAllMails", Value=19)]
    CollectAllMails = 19,
      
    [pro::ProtoEnum(Name=@"FinishQuest", Value=20)]
    FinishQuest = 20,
      
    [pro::ProtoEnum(Name=@"StartQuest", Value=21)]
    StartQuest = 21,
      
    [pro::ProtoEnum(Name=@"CombineItem", Value=22)]
    CombineItem = 22,
      
    [pro::ProtoEnum(Name=@"ConsumeFoodItem", Value=23)]
    ConsumeFoodItem = 23,
      
    [pro::ProtoEnum(Name=@"EatMonster", Value=24)]
    EatMonster = 24,
      
    [pro::ProtoEnum(Name=@"EvolveMonster", Value=25)]
    EvolveMonster = 25,
      
    [pro::ProtoEnum(Name=@"LevelUpMonsterLevel", Value=26)]
    LevelUpMonsterLevel = 26,
      
    [pro::ProtoEnum(Name=@"LevelUpMonsterStar", Value=27)]
    LevelUpMonsterStar = 27,
      
    [pro::ProtoEnum(Name=@"LevelUpStarRandom", Value=28)]
    LevelUpStarRandom = 28,
      
    [pro::ProtoEnum(Name=@"UpgradeSkill", Value=29)]
    UpgradeSkill = 29,
      
    [pro::ProtoEnum(Name=@"UnlockMonsterSlot", Value=30)]
    UnlockMonsterSlot = 30,
      
    [pro::ProtoEnum(Name=@"PutJewelOnMonsterSlot", Value=31)]
    PutJewelOnMonsterSlot = 31,
      
    [pro::ProtoEnum(Name=@"TakeOffJewel", Value=32)]
    TakeOffJewel = 32,
      
    [pro::ProtoEnum(Name=@"SellJewel", Value=33)]
    SellJewel = 33,
      
    [pro::ProtoEnum(Name=@"PowerUpJewel", Value=34)]
    PowerUpJewel = 34,
      
    /// <summary>
    /// Every value is below 128, so each encodes as a single varint byte. For example, RankUpJewel
    /// (35) is the byte 0x23; a member numbered 128 or more would take two bytes.
    /// </summary>
    [pro::ProtoEnum(Name=@"RankUpJewel", Value=35)]
    RankUpJewel = 35,
      
    [pro::ProtoEnum(Name=@"SetBattleTeam", Value=36)]
    SetBattleTeam = 36,
      
    [pro::ProtoEnum(Name=@"SetBattleTeamSlot", Value=37)]
    SetBattleTeamSlot = 37,
      
    /// <summary>
    /// From 38 to 47 the battle calls come in adjacent pairs, with each start one below its end:
    /// 38/39, 40/41, 42/43, 44/45, and NewStartPvpBattle 46 with EndPvpBattle 47.
    /// </summary>
    [pro::ProtoEnum(Name=@"StartBattle", Value=38)]
    StartBattle = 38,
      
    [pro::ProtoEnum(Name=@"EndBattle", Value=39)]
    EndBattle = 39,
      
    [pro::ProtoEnum(Name=@"StartDungeonBattle", Value=40)]
    StartDungeonBattle = 40,
      
    [pro::ProtoEnum(Name=@"EndDungeonBattle", Value=41)]
    EndDungeonBattle = 41,
      
    [pro::ProtoEnum(Name=@"StartTowerBattle", Value=42)]
    StartTowerBattle = 42,
      
    [pro::ProtoEnum(Name=@"EndTowerBattle", Value=43)]
    EndTowerBattle = 43,
      
    [pro::ProtoEnum(Name=@"StartExpeditionBattle", Value=44)]
    StartExpeditionBattle = 44,
      
    [pro::ProtoEnum(Name=@"EndExpeditionBattle", Value=45)]
    EndExpeditionBattle = 45,
      
    [pro::ProtoEnum(Name=@"NewStartPvpBattle", Value=46)]
    NewStartPvpBattle = 46,
      
    [pro::ProtoEnum(Name=@"EndPvpBattle", Value=47)]
    EndPvpBattle = 47,
      
    [pro::ProtoEnum(Name=@"LoadLeaderBoard", Value=48)]
    LoadLeaderBoard = 48,
      
    [pro::ProtoEnum(Name=@"GetUserRank", Value=49)]
    GetUserRank = 49,
      
    [pro::ProtoEnum(Name=@"UnlockTree", Value=50)]
    UnlockTree = 50,
      
    [pro::ProtoEnum(Name=@"StartTreeAppointment", Value=51)]
    StartTreeAppointment = 51,
      
    [pro::ProtoEnum(Name=@"EndTreeAppointment", Value=52)]
    EndTreeAppointment = 52,
      
    [pro::ProtoEnum(Name=@"SpeedUpTreeAppointment", Value=53)]
    SpeedUpTreeAppointment = 53,
      
    [pro::ProtoEnum(Name=@"SearchOrRecommendFriends", Value=54)]
    SearchOrRecommendFriends = 54,
      
    [pro::ProtoEnum(Name=@"ActionOnFriends", Value=55)]
    ActionOnFriends = 55,
      
    [pro::ProtoEnum(Name=@"ActionOnFriendRequests", Value=56)]
    ActionOnFriendRequests = 56,
      
    [pro::ProtoEnum(Name=@"LoadFriendsInfo", Value=57)]
    LoadFriendsInfo = 57,
      
    /// <summary>
    /// The last member has no trailing comma, so appending one means adding a comma here.
    /// Renumbering an existing member instead would make stored or in-flight values select a
    /// different call.
    /// </summary>
    [pro::ProtoEnum(Name=@"CollectFriendsReward", Value=58)]
    CollectFriendsReward = 58
  }
}

#endregion Designer generated code
