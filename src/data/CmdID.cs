/*
 * Defines the numeric command codes that are mapped for protobuf-net, grouping requests (Req),
 * responses (Rsp) and two Notice codes into numbered bands bracketed by Begin and End marker
 * members. Every member states its number explicitly, and its ProtoEnum attribute repeats that
 * number, so declaration order never affects a value. The bands run 0–10000, 10001–20000,
 * 20001–30000, 30001–40000, 40001–50000, 50001–60000, 60001–60100 and 80001–90000. Many responses
 * sit one above their request, but enough exceptions exist that a pair must be found by name
 * rather than computed.
 */
namespace data
{
  using ProtoBuf;

  /// <summary>
  /// The enum's underlying type is the default int, which matters because values reach 90000,
  /// beyond what any 16-bit type holds. ProtoContract gives the type the contract name CmdID for
  /// protobuf-net. default(CmdID) is 0, which is ReqCSBegin, so an unset field of this type reads
  /// as that marker rather than as a real command.
  /// </summary>
  [ProtoContract(Name="CmdID")]
  public enum CmdID
  {
    /// <summary>
    /// ReqArmyAction (5) is declared ahead of ReqArmy (40), and both are declared ahead of
    /// ReqCSBegin (0). Because every member states its own number, this order has no effect on any
    /// value, and members can be moved or sorted without changing what goes on the wire as long as
    /// each keeps its number. Its reply, RspArmyAction, follows at 6.
    /// </summary>
    [ProtoEnum(Name="ReqArmyAction", Value=5)]
    ReqArmyAction=5,
    /// <summary>
    /// ReqArmy and RspArmy take 40 and 41. That fills the gap between RspSoldierDismiss (39) and
    /// ReqRepair (42), even though the pair is declared here, far from its numeric neighbours.
    /// </summary>
    [ProtoEnum(Name="ReqArmy", Value=40)]
    ReqArmy=40,
    /// <summary>
    /// Each ProtoEnum attribute repeats the member's exact identifier as Name and its constant as
    /// Value. Keep both in step when adding or editing a member. The attribute's Value is the
    /// number protobuf-net associates with the member, while a C# cast uses the constant, so a
    /// mismatch would make (int)CmdID.RspArmyAction differ from the number the serializer uses for
    /// it.
    /// </summary>
    [ProtoEnum(Name="RspArmyAction", Value=6)]
    RspArmyAction=6,
    [ProtoEnum(Name="RspArmy", Value=41)]
    RspArmy=41,
    /// <summary>
    /// ReqCSBegin opens the first band at 0 and is also the zero value that every C# enum takes by
    /// default. No member uses 1 or 2. Casting 1 to CmdID still succeeds in C#, but the result has
    /// no name and Enum.IsDefined reports false for it, so code that receives raw integers cannot
    /// assume every value in a band is named.
    /// </summary>
    [ProtoEnum(Name="ReqCSBegin", Value=0)]
    ReqCSBegin=0,
    /// <summary>
    /// ReqMove (3) and RspMove (4) show the most common pairing: a request followed by its response
    /// at the next number, with the same suffix. For example, the reply to ReqLogin (13) is
    /// RspLogin at 13 + 1 = 14.
    /// </summary>
    [ProtoEnum(Name="ReqMove", Value=3)]
    ReqMove=3,
    [ProtoEnum(Name="RspMove", Value=4)]
    RspMove=4,
    /// <summary>
    /// ReqCityInfo 7/RspCityInfo 8 and ReqSpeed 9/RspSpeed 10 continue the request-then-response
    /// pattern that starts at 3.
    /// </summary>
    [ProtoEnum(Name="ReqCityInfo", Value=7)]
    ReqCityInfo=7,
    [ProtoEnum(Name="RspCityInfo", Value=8)]
    RspCityInfo=8,
    [ProtoEnum(Name="ReqSpeed", Value=9)]
    ReqSpeed=9,
    [ProtoEnum(Name="RspSpeed", Value=10)]
    RspSpeed=10,
    /// <summary>
    /// RspArmyInfo (11) is a response code with no request of the same suffix anywhere in the enum,
    /// since 10 belongs to RspSpeed. RspFight and RspCityChange are also response-only. Because of
    /// such codes, subtracting one from a Rsp value does not reliably give its request.
    /// </summary>
    [ProtoEnum(Name="RspArmyInfo", Value=11)]
    RspArmyInfo=11,
    /// <summary>
    /// ReqBack (12) has no matching response: the next number, 13, is ReqLogin. Adding one here
    /// lands on an unrelated command.
    /// </summary>
    [ProtoEnum(Name="ReqBack", Value=12)]
    ReqBack=12,
    [ProtoEnum(Name="ReqLogin", Value=13)]
    ReqLogin=13,
    [ProtoEnum(Name="RspLogin", Value=14)]
    RspLogin=14,
    /// <summary>
    /// RspArmyReturn takes 15. No member uses 16 or 17, so the next code is RspFight at 18.
    /// </summary>
    [ProtoEnum(Name="RspArmyReturn", Value=15)]
    RspArmyReturn=15,
    [ProtoEnum(Name="RspFight", Value=18)]
    RspFight=18,
    [ProtoEnum(Name="RspCityChange", Value=19)]
    RspCityChange=19,
    /// <summary>
    /// From ReqBuyItem (20) through RspChangeCityName (71), every number is used. Each even number
    /// is a Req, and the odd number after it is the Rsp with the same suffix; 40 and 41 are
    /// supplied by ReqArmy and RspArmy, declared near the top. For example, ReqTraining is 36, so
    /// its reply is RspTraining at 37.
    /// </summary>
    [ProtoEnum(Name="ReqBuyItem", Value=20)]
    ReqBuyItem=20,
    [ProtoEnum(Name="RspBuyItem", Value=21)]
    RspBuyItem=21,
    [ProtoEnum(Name="ReqBuild", Value=22)]
    ReqBuild=22,
    [ProtoEnum(Name="RspBuild", Value=23)]
    RspBuild=23,
    [ProtoEnum(Name="ReqBuildUpdate", Value=24)]
    ReqBuildUpdate=24,
    [ProtoEnum(Name="RspBuildUpdate", Value=25)]
    RspBuildUpdate=25,
    [ProtoEnum(Name="ReqBuildCancel", Value=26)]
    ReqBuildCancel=26,
    [ProtoEnum(Name="RspBuildCancel", Value=27)]
    RspBuildCancel=27,
    [ProtoEnum(Name="ReqBuildMove", Value=28)]
    ReqBuildMove=28,
    [ProtoEnum(Name="RspBuildMove", Value=29)]
    RspBuildMove=29,
    [ProtoEnum(Name="ReqProgressSpeed", Value=30)]
    ReqProgressSpeed=30,
    [ProtoEnum(Name="RspProgressSpeed", Value=31)]
    RspProgressSpeed=31,
    [ProtoEnum(Name="ReqUseItem", Value=32)]
    ReqUseItem=32,
    [ProtoEnum(Name="RspUseItem", Value=33)]
    RspUseItem=33,
    [ProtoEnum(Name="ReqGetBuildingList", Value=34)]
    ReqGetBuildingList=34,
    [ProtoEnum(Name="RspGetBuildingList", Value=35)]
    RspGetBuildingList=35,
    [ProtoEnum(Name="ReqTraining", Value=36)]
    ReqTraining=36,
    [ProtoEnum(Name="RspTraining", Value=37)]
    RspTraining=37,
    [ProtoEnum(Name="ReqSoldierDismiss", Value=38)]
    ReqSoldierDismiss=38,
    [ProtoEnum(Name="RspSoldierDismiss", Value=39)]
    RspSoldierDismiss=39,
    /// <summary>
    /// ReqRepair resumes the even/odd run at 42, because 40 and 41 belong to the army pair declared
    /// at the top of the enum.
    /// </summary>
    [ProtoEnum(Name="ReqRepair", Value=42)]
    ReqRepair=42,
    [ProtoEnum(Name="RspRepair", Value=43)]
    RspRepair=43,
    [ProtoEnum(Name="ReqHurtDismiss", Value=44)]
    ReqHurtDismiss=44,
    [ProtoEnum(Name="RspHurtDismiss", Value=45)]
    RspHurtDismiss=45,
    [ProtoEnum(Name="ReqHipital", Value=46)]
    ReqHipital=46,
    [ProtoEnum(Name="RspHipital", Value=47)]
    RspHipital=47,
    [ProtoEnum(Name="ReqReseach", Value=48)]
    ReqReseach=48,
    [ProtoEnum(Name="RspReseach", Value=49)]
    RspReseach=49,
    [ProtoEnum(Name="ReqReseachInfo", Value=50)]
    ReqReseachInfo=50,
    [ProtoEnum(Name="RspReseachInfo", Value=51)]
    RspReseachInfo=51,
    [ProtoEnum(Name="ReqGetHeroHistory", Value=52)]
    ReqGetHeroHistory=52,
    [ProtoEnum(Name="RspGetHeroHistory", Value=53)]
    RspGetHeroHistory=53,
    [ProtoEnum(Name="ReqGetAward", Value=54)]
    ReqGetAward=54,
    [ProtoEnum(Name="RspGetAward", Value=55)]
    RspGetAward=55,
    /// <summary>
    /// Mission codes 56 through 63 keep the same even-request, odd-response layout: ReqMission 56
    /// pairs with RspMission 57, and the Begin, Gift and Refresh requests at 58, 60 and 62 each
    /// have their reply one higher.
    /// </summary>
    [ProtoEnum(Name="ReqMission", Value=56)]
    ReqMission=56,
    [ProtoEnum(Name="RspMission", Value=57)]
    RspMission=57,
    [ProtoEnum(Name="ReqMissionBegin", Value=58)]
    ReqMissionBegin=58,
    [ProtoEnum(Name="RspMissionBegin", Value=59)]
    RspMissionBegin=59,
    [ProtoEnum(Name="ReqMissionGift", Value=60)]
    ReqMissionGift=60,
    [ProtoEnum(Name="RspMissionGift", Value=61)]
    RspMissionGift=61,
    [ProtoEnum(Name="ReqMissionRefresh", Value=62)]
    ReqMissionRefresh=62,
    [ProtoEnum(Name="RspMissionRefresh", Value=63)]
    RspMissionRefresh=63,
    [ProtoEnum(Name="ReqDefenceBuild", Value=64)]
    ReqDefenceBuild=64,
    [ProtoEnum(Name="RspDefenceBuild", Value=65)]
    RspDefenceBuild=65,
    [ProtoEnum(Name="ReqDefenceDismiss", Value=66)]
    ReqDefenceDismiss=66,
    [ProtoEnum(Name="RspDefenceDismiss", Value=67)]
    RspDefenceDismiss=67,
    [ProtoEnum(Name="ReqDefenceInfo", Value=68)]
    ReqDefenceInfo=68,
    [ProtoEnum(Name="RspDefenceInfo", Value=69)]
    RspDefenceInfo=69,
    [ProtoEnum(Name="ReqChangeCityName", Value=70)]
    ReqChangeCityName=70,
    [ProtoEnum(Name="RspChangeCityName", Value=71)]
    RspChangeCityName=71,
    /// <summary>
    /// RspCreateUnion takes 72, while its request, ReqCreateUnion, sits at 131, much later in the
    /// list. From here through 143 the even/odd rule of 20–71 no longer holds: requests and
    /// responses appear at either parity, and several requests have no response at all.
    /// </summary>
    [ProtoEnum(Name="RspCreateUnion", Value=72)]
    RspCreateUnion=72,
    /// <summary>
    /// ReqJoinUnion (73) is followed by RspNoticeJoin (74), a response with a different suffix. The
    /// same shape repeats for ReqInviteUnion 75/RspNoticeInvite 76, ReqRefuseInvite
    /// 77/RspNoticeRefuseInvite 78 and ReqRefuseJoin 79/RspNoticeRefuseJoin 80.
    /// </summary>
    [ProtoEnum(Name="ReqJoinUnion", Value=73)]
    ReqJoinUnion=73,
    [ProtoEnum(Name="RspNoticeJoin", Value=74)]
    RspNoticeJoin=74,
    [ProtoEnum(Name="ReqInviteUnion", Value=75)]
    ReqInviteUnion=75,
    [ProtoEnum(Name="RspNoticeInvite", Value=76)]
    RspNoticeInvite=76,
    [ProtoEnum(Name="ReqRefuseInvite", Value=77)]
    ReqRefuseInvite=77,
    [ProtoEnum(Name="RspNoticeRefuseInvite", Value=78)]
    RspNoticeRefuseInvite=78,
    [ProtoEnum(Name="ReqRefuseJoin", Value=79)]
    ReqRefuseJoin=79,
    [ProtoEnum(Name="RspNoticeRefuseJoin", Value=80)]
    RspNoticeRefuseJoin=80,
    /// <summary>
    /// ReqAgreeInvite (81) is followed by RspUnionMemberChange (82) rather than by a response of
    /// its own suffix.
    /// </summary>
    [ProtoEnum(Name="ReqAgreeInvite", Value=81)]
    ReqAgreeInvite=81,
    [ProtoEnum(Name="RspUnionMemberChange", Value=82)]
    RspUnionMemberChange=82,
    /// <summary>
    /// No member uses 83 through 86, so the list resumes at ReqQuitUnion 87 and its reply
    /// RspQuitUnion 88.
    /// </summary>
    [ProtoEnum(Name="ReqQuitUnion", Value=87)]
    ReqQuitUnion=87,
    [ProtoEnum(Name="RspQuitUnion", Value=88)]
    RspQuitUnion=88,
    /// <summary>
    /// ReqKickMember (89) and ReqCancelUnion (90) are adjacent requests with no response of their
    /// own. ReqUnionArmyHelp (91) and ReqUnionNeedSpeed (93) are each followed by a list-change
    /// response rather than a same-suffix one, and ReqUnionSpeed (95) has no response.
    /// </summary>
    [ProtoEnum(Name="ReqKickMember", Value=89)]
    ReqKickMember=89,
    [ProtoEnum(Name="ReqCancelUnion", Value=90)]
    ReqCancelUnion=90,
    [ProtoEnum(Name="ReqUnionArmyHelp", Value=91)]
    ReqUnionArmyHelp=91,
    [ProtoEnum(Name="RspUnionHelpArmyChange", Value=92)]
    RspUnionHelpArmyChange=92,
    [ProtoEnum(Name="ReqUnionNeedSpeed", Value=93)]
    ReqUnionNeedSpeed=93,
    [ProtoEnum(Name="RspUnionSpeedListChange", Value=94)]
    RspUnionSpeedListChange=94,
    [ProtoEnum(Name="ReqUnionSpeed", Value=95)]
    ReqUnionSpeed=95,
    [ProtoEnum(Name="ReqRefuseSpeak", Value=96)]
    ReqRefuseSpeak=96,
    [ProtoEnum(Name="RspRefuseSpeak", Value=97)]
    RspRefuseSpeak=97,
    [ProtoEnum(Name="ReqUnionSendGift", Value=98)]
    ReqUnionSendGift=98,
    [ProtoEnum(Name="RspUnionSendGift", Value=99)]
    RspUnionSendGift=99,
    /// <summary>
    /// Codes 100 through 105, from ReqUnionChangeLevel to ReqUnionFightPosAdd, are requests without
    /// a same-suffix response. The only response among them is RspNoticeUnionFight at 102.
    /// </summary>
    [ProtoEnum(Name="ReqUnionChangeLevel", Value=100)]
    ReqUnionChangeLevel=100,
    [ProtoEnum(Name="ReqUnionFightBegin", Value=101)]
    ReqUnionFightBegin=101,
    [ProtoEnum(Name="RspNoticeUnionFight", Value=102)]
    RspNoticeUnionFight=102,
    [ProtoEnum(Name="ReqUnionAttack", Value=103)]
    ReqUnionAttack=103,
    [ProtoEnum(Name="ReqUnionFightCancel", Value=104)]
    ReqUnionFightCancel=104,
    [ProtoEnum(Name="ReqUnionFightPosAdd", Value=105)]
    ReqUnionFightPosAdd=105,
    [ProtoEnum(Name="ReqChangeLeader", Value=106)]
    ReqChangeLeader=106,
    [ProtoEnum(Name="RspChangeLeader", Value=107)]
    RspChangeLeader=107,
    [ProtoEnum(Name="ReqUnionComplexInfo", Value=108)]
    ReqUnionComplexInfo=108,
    [ProtoEnum(Name="RspUnionComplexInfo", Value=109)]
    RspUnionComplexInfo=109,
    [ProtoEnum(Name="ReqChangeUnionInfo", Value=110)]
    ReqChangeUnionInfo=110,
    [ProtoEnum(Name="RspNoticeUnionInfoChange", Value=111)]
    RspNoticeUnionInfoChange=111,
    [ProtoEnum(Name="ReqOpenUnion", Value=112)]
    ReqOpenUnion=112,
    [ProtoEnum(Name="RspOpenUnion", Value=113)]
    RspOpenUnion=113,
    [ProtoEnum(Name="ReqGetUnionGift", Value=114)]
    ReqGetUnionGift=114,
    [ProtoEnum(Name="RspGetUnionGift", Value=115)]
    RspGetUnionGift=115,
    /// <summary>
    /// ReqMarkUnionItem (116) and ReqBuyUnionItem (117) have no same-suffix response.
    /// RspUnionItemChange at 118 follows both of them, and RspNoticeAddUnionGift (119) has no
    /// request.
    /// </summary>
    [ProtoEnum(Name="ReqMarkUnionItem", Value=116)]
    ReqMarkUnionItem=116,
    [ProtoEnum(Name="ReqBuyUnionItem", Value=117)]
    ReqBuyUnionItem=117,
    [ProtoEnum(Name="RspUnionItemChange", Value=118)]
    RspUnionItemChange=118,
    [ProtoEnum(Name="RspNoticeAddUnionGift", Value=119)]
    RspNoticeAddUnionGift=119,
    [ProtoEnum(Name="ReqUpUnionItem", Value=120)]
    ReqUpUnionItem=120,
    [ProtoEnum(Name="ReqGetUnionstoreHistory", Value=121)]
    ReqGetUnionstoreHistory=121,
    [ProtoEnum(Name="RspGetUnionstoreHistory", Value=122)]
    RspGetUnionstoreHistory=122,
    [ProtoEnum(Name="ReqGetUnionSpeak", Value=123)]
    ReqGetUnionSpeak=123,
    [ProtoEnum(Name="RspGetUnionSpeak", Value=124)]
    RspGetUnionSpeak=124,
    [ProtoEnum(Name="ReqUnionSpeak", Value=125)]
    ReqUnionSpeak=125,
    [ProtoEnum(Name="RspUnionSpeak", Value=126)]
    RspUnionSpeak=126,
    [ProtoEnum(Name="ReqUnionSourceHelp", Value=127)]
    ReqUnionSourceHelp=127,
    [ProtoEnum(Name="RspUnionSourceHelp", Value=128)]
    RspUnionSourceHelp=128,
    [ProtoEnum(Name="ReqGetUnionSimpleInfo", Value=129)]
    ReqGetUnionSimpleInfo=129,
    [ProtoEnum(Name="RspGetUnionSimpleInfo", Value=130)]
    RspGetUnionSimpleInfo=130,
    /// <summary>
    /// ReqCreateUnion takes 131, so its reply is RspCreateUnion at 72, declared far above. A lookup
    /// that assumed Rsp = Req + 1 would return 132, which is ReqAllianceRankInfo, another request.
    /// </summary>
    [ProtoEnum(Name="ReqCreateUnion", Value=131)]
    ReqCreateUnion=131,
    [ProtoEnum(Name="ReqAllianceRankInfo", Value=132)]
    ReqAllianceRankInfo=132,
    [ProtoEnum(Name="RspAllianceRankInfo", Value=133)]
    RspAllianceRankInfo=133,
    [ProtoEnum(Name="ReqAgreeJoin", Value=134)]
    ReqAgreeJoin=134,
    /// <summary>
    /// ReqCancelInvite 135 and ReqCancelJoin 136 are consecutive requests with no response codes.
    /// </summary>
    [ProtoEnum(Name="ReqCancelInvite", Value=135)]
    ReqCancelInvite=135,
    [ProtoEnum(Name="ReqCancelJoin", Value=136)]
    ReqCancelJoin=136,
    [ProtoEnum(Name="ReqGetUserSimpleInfo", Value=137)]
    ReqGetUserSimpleInfo=137,
    [ProtoEnum(Name="RspGetUserSimpleInfo", Value=138)]
    RspGetUserSimpleInfo=138,
    [ProtoEnum(Name="RspOutSourceArmyChange", Value=139)]
    RspOutSourceArmyChange=139,
    [ProtoEnum(Name="RspNoticeUserSimpleInfoChange", Value=140)]
    RspNoticeUserSimpleInfoChange=140,
    [ProtoEnum(Name="RspArmyInfoChange", Value=141)]
    RspArmyInfoChange=141,
    /// <summary>
    /// ReqClearUnionGiftHistory 142 and RspClearUnionGiftHistory 143 close this stretch. No member
    /// uses 144 or 145, and the union-name pair resumes at 146.
    /// </summary>
    [ProtoEnum(Name="ReqClearUnionGiftHistory", Value=142)]
    ReqClearUnionGiftHistory=142,
    [ProtoEnum(Name="RspClearUnionGiftHistory", Value=143)]
    RspClearUnionGiftHistory=143,
    [ProtoEnum(Name="ReqChangeUnionName", Value=146)]
    ReqChangeUnionName=146,
    [ProtoEnum(Name="RspChangeUnionName", Value=147)]
    RspChangeUnionName=147,
    [ProtoEnum(Name="RspNoticeChangeUnionName", Value=148)]
    RspNoticeChangeUnionName=148,
    /// <summary>
    /// Forge and item codes from 149 to 160 pair each odd request with the even number above it,
    /// the reverse parity of the 20–71 run. For example, ReqEmbedInfo 155 is answered by
    /// RspEmbedInfo 156. ReqRemoveGemInfo 157 is answered at 158 by a member spelled
    /// RspRemovedGemInfo, so matching on suffix text alone would miss that pair.
    /// </summary>
    [ProtoEnum(Name="ReqForgeInfo", Value=149)]
    ReqForgeInfo=149,
    [ProtoEnum(Name="RspForgeInfo", Value=150)]
    RspForgeInfo=150,
    [ProtoEnum(Name="ReqCombineInfo", Value=151)]
    ReqCombineInfo=151,
    [ProtoEnum(Name="RspCombineInfo", Value=152)]
    RspCombineInfo=152,
    [ProtoEnum(Name="ReqDiscardInfo", Value=153)]
    ReqDiscardInfo=153,
    [ProtoEnum(Name="RspDiscardInfo", Value=154)]
    RspDiscardInfo=154,
    [ProtoEnum(Name="ReqEmbedInfo", Value=155)]
    ReqEmbedInfo=155,
    [ProtoEnum(Name="RspEmbedInfo", Value=156)]
    RspEmbedInfo=156,
    [ProtoEnum(Name="ReqRemoveGemInfo", Value=157)]
    ReqRemoveGemInfo=157,
    [ProtoEnum(Name="RspRemovedGemInfo", Value=158)]
    RspRemovedGemInfo=158,
    [ProtoEnum(Name="ReqBreakItemInfo", Value=159)]
    ReqBreakItemInfo=159,
    [ProtoEnum(Name="RspBreakItemInfo", Value=160)]
    RspBreakItemInfo=160,
    /// <summary>
    /// ReqChangeHeroName (161) is followed by RspNoticeHeroNameChange (162). From ReqEquit 163 the
    /// hero codes mostly return to request-then-response pairs. The exceptions are
    /// RspHeroCountChange 165, which has no request, ReqHeroAttackBegin 166 answered by
    /// RspHeroAttack 167, and the Kill and Realease requests, whose replies carry a Notice prefix.
    /// </summary>
    [ProtoEnum(Name="ReqChangeHeroName", Value=161)]
    ReqChangeHeroName=161,
    [ProtoEnum(Name="RspNoticeHeroNameChange", Value=162)]
    RspNoticeHeroNameChange=162,
    [ProtoEnum(Name="ReqEquit", Value=163)]
    ReqEquit=163,
    [ProtoEnum(Name="RspEquit", Value=164)]
    RspEquit=164,
    [ProtoEnum(Name="RspHeroCountChange", Value=165)]
    RspHeroCountChange=165,
    [ProtoEnum(Name="ReqHeroAttackBegin", Value=166)]
    ReqHeroAttackBegin=166,
    [ProtoEnum(Name="RspHeroAttack", Value=167)]
    RspHeroAttack=167,
    [ProtoEnum(Name="ReqHeroInfo", Value=168)]
    ReqHeroInfo=168,
    [ProtoEnum(Name="RspHeroInfo", Value=169)]
    RspHeroInfo=169,
    [ProtoEnum(Name="ReqHeroSKillLearn", Value=170)]
    ReqHeroSKillLearn=170,
    [ProtoEnum(Name="RspHeroSkillLearn", Value=171)]
    RspHeroSkillLearn=171,
    [ProtoEnum(Name="ReqHeroKill", Value=172)]
    ReqHeroKill=172,
    [ProtoEnum(Name="RspNoticeHeroKill", Value=173)]
    RspNoticeHeroKill=173,
    [ProtoEnum(Name="ReqHeroRealease", Value=174)]
    ReqHeroRealease=174,
    [ProtoEnum(Name="RspNoticeHeroRealease", Value=175)]
    RspNoticeHeroRealease=175,
    [ProtoEnum(Name="ReqHeroReborn", Value=176)]
    ReqHeroReborn=176,
    [ProtoEnum(Name="RspHeroReborn", Value=177)]
    RspHeroReborn=177,
    [ProtoEnum(Name="ReqHeroBuy", Value=178)]
    ReqHeroBuy=178,
    [ProtoEnum(Name="RspHeroBuy", Value=179)]
    RspHeroBuy=179,
    /// <summary>
    /// ReqUnlockFileAndSendTroop (180) and ReqUnionArmySpeed (182) have no response codes.
    /// RspNoticeCashOrGoodsUpdate at 181, between them, is a response with no request.
    /// </summary>
    [ProtoEnum(Name="ReqUnlockFileAndSendTroop", Value=180)]
    ReqUnlockFileAndSendTroop=180,
    [ProtoEnum(Name="RspNoticeCashOrGoodsUpdate", Value=181)]
    RspNoticeCashOrGoodsUpdate=181,
    [ProtoEnum(Name="ReqUnionArmySpeed", Value=182)]
    ReqUnionArmySpeed=182,
    [ProtoEnum(Name="ReqInventoryUnlockInfo", Value=183)]
    ReqInventoryUnlockInfo=183,
    [ProtoEnum(Name="RspInventoryUnlockInfo", Value=184)]
    RspInventoryUnlockInfo=184,
    [ProtoEnum(Name="ReqSwapInfo", Value=185)]
    ReqSwapInfo=185,
    [ProtoEnum(Name="RspSwapInfo", Value=186)]
    RspSwapInfo=186,
    [ProtoEnum(Name="ReqGetForgeInfo", Value=187)]
    ReqGetForgeInfo=187,
    [ProtoEnum(Name="RspGetForgeInfo", Value=188)]
    RspGetForgeInfo=188,
    /// <summary>
    /// RspPrisonChange 189 and RspCityStatusChange 190 are response-only codes. The super-weapon
    /// and tactics-missile pairs from 191 to 200 return to odd request, even response.
    /// </summary>
    [ProtoEnum(Name="RspPrisonChange", Value=189)]
    RspPrisonChange=189,
    [ProtoEnum(Name="RspCityStatusChange", Value=190)]
    RspCityStatusChange=190,
    [ProtoEnum(Name="ReqBuildSuperWeapon", Value=191)]
    ReqBuildSuperWeapon=191,
    [ProtoEnum(Name="RspBuildSuperWeapon", Value=192)]
    RspBuildSuperWeapon=192,
    [ProtoEnum(Name="ReqGetSuperWeaponInfo", Value=193)]
    ReqGetSuperWeaponInfo=193,
    [ProtoEnum(Name="RspGetSuperWeaponInfo", Value=194)]
    RspGetSuperWeaponInfo=194,
    [ProtoEnum(Name="ReqTacticsMissileBuild", Value=195)]
    ReqTacticsMissileBuild=195,
    [ProtoEnum(Name="RspTacticsMissileBuild", Value=196)]
    RspTacticsMissileBuild=196,
    [ProtoEnum(Name="ReqTacticsMissileDismiss", Value=197)]
    ReqTacticsMissileDismiss=197,
    [ProtoEnum(Name="RspTacticsMissileDismiss", Value=198)]
    RspTacticsMissileDismiss=198,
    [ProtoEnum(Name="ReqTacticsMissileInfo", Value=199)]
    ReqTacticsMissileInfo=199,
    [ProtoEnum(Name="RspTacticsMissileInfo", Value=200)]
    RspTacticsMissileInfo=200,
    /// <summary>
    /// Mail codes 201–210 are odd-request, even-response pairs. RspNoticeMailChange at 213 sits
    /// between the user-rank pair (211/212) and the mark-mail pair (214/215).
    /// </summary>
    [ProtoEnum(Name="ReqGetMailSimpleInfo", Value=201)]
    ReqGetMailSimpleInfo=201,
    [ProtoEnum(Name="RspGetMailSimpleInfo", Value=202)]
    RspGetMailSimpleInfo=202,
    [ProtoEnum(Name="ReqGetMailDesc", Value=203)]
    ReqGetMailDesc=203,
    [ProtoEnum(Name="RspGetMailDesc", Value=204)]
    RspGetMailDesc=204,
    [ProtoEnum(Name="ReqDelMail", Value=205)]
    ReqDelMail=205,
    [ProtoEnum(Name="RspDelMail", Value=206)]
    RspDelMail=206,
    [ProtoEnum(Name="ReqSaveMail", Value=207)]
    ReqSaveMail=207,
    [ProtoEnum(Name="RspSaveMail", Value=208)]
    RspSaveMail=208,
    [ProtoEnum(Name="ReqSendMail", Value=209)]
    ReqSendMail=209,
    [ProtoEnum(Name="RspSendMail", Value=210)]
    RspSendMail=210,
    [ProtoEnum(Name="ReqUserRankInfo", Value=211)]
    ReqUserRankInfo=211,
    [ProtoEnum(Name="RspUserRankInfo", Value=212)]
    RspUserRankInfo=212,
    [ProtoEnum(Name="RspNoticeMailChange", Value=213)]
    RspNoticeMailChange=213,
    [ProtoEnum(Name="ReqMarkMail", Value=214)]
    ReqMarkMail=214,
    [ProtoEnum(Name="RspMarkMail", Value=215)]
    RspMarkMail=215,
    [ProtoEnum(Name="ReqNuclearAlunch", Value=216)]
    ReqNuclearAlunch=216,
    [ProtoEnum(Name="RspNuclearAlunch", Value=217)]
    RspNuclearAlunch=217,
    /// <summary>
    /// ReqGetCenterData 218/219 and ReqGetBossUserData 220/221 have counterparts in the 20001–30000
    /// band at 20330/20331 and 20328/20329, where they are declared in the opposite order.
    /// </summary>
    [ProtoEnum(Name="ReqGetCenterData", Value=218)]
    ReqGetCenterData=218,
    [ProtoEnum(Name="RspGetCenterData", Value=219)]
    RspGetCenterData=219,
    [ProtoEnum(Name="ReqGetBossUserData", Value=220)]
    ReqGetBossUserData=220,
    [ProtoEnum(Name="RspGetBossUserData", Value=221)]
    RspGetBossUserData=221,
    /// <summary>
    /// ReqAppointed 222 is answered by the Notice-prefixed RspNoticeAppointed 223.
    /// RspNoticeEneryCircleChange at 228, after the super-use pair, has no request.
    /// </summary>
    [ProtoEnum(Name="ReqAppointed", Value=222)]
    ReqAppointed=222,
    [ProtoEnum(Name="RspNoticeAppointed", Value=223)]
    RspNoticeAppointed=223,
    [ProtoEnum(Name="ReqGetUnionPos", Value=224)]
    ReqGetUnionPos=224,
    [ProtoEnum(Name="RspGetUnionPos", Value=225)]
    RspGetUnionPos=225,
    [ProtoEnum(Name="ReqSuperUse", Value=226)]
    ReqSuperUse=226,
    [ProtoEnum(Name="RspSuperUse", Value=227)]
    RspSuperUse=227,
    [ProtoEnum(Name="RspNoticeEneryCircleChange", Value=228)]
    RspNoticeEneryCircleChange=228,
    /// <summary>
    /// User and union comment codes 229–238 are strict odd-request, even-response pairs. User
    /// comments have send, get and delete; union comments have only send and get.
    /// </summary>
    [ProtoEnum(Name="ReqSendUserComment", Value=229)]
    ReqSendUserComment=229,
    [ProtoEnum(Name="RspSendUserComment", Value=230)]
    RspSendUserComment=230,
    [ProtoEnum(Name="ReqGetUserComment", Value=231)]
    ReqGetUserComment=231,
    [ProtoEnum(Name="RspGetUserComment", Value=232)]
    RspGetUserComment=232,
    [ProtoEnum(Name="ReqDelUserComment", Value=233)]
    ReqDelUserComment=233,
    [ProtoEnum(Name="RspDelUserComment", Value=234)]
    RspDelUserComment=234,
    [ProtoEnum(Name="ReqSendUnionComment", Value=235)]
    ReqSendUnionComment=235,
    [ProtoEnum(Name="RspSendUnionComment", Value=236)]
    RspSendUnionComment=236,
    [ProtoEnum(Name="ReqGetUnionComment", Value=237)]
    ReqGetUnionComment=237,
    [ProtoEnum(Name="RspGetUnionComment", Value=238)]
    RspGetUnionComment=238,
    [ProtoEnum(Name="ReqInsertGraveInfo", Value=239)]
    ReqInsertGraveInfo=239,
    [ProtoEnum(Name="RspInsertGraveInfo", Value=240)]
    RspInsertGraveInfo=240,
    [ProtoEnum(Name="ReqGetGraveInfo", Value=241)]
    ReqGetGraveInfo=241,
    [ProtoEnum(Name="RspGetGraveInfo", Value=242)]
    RspGetGraveInfo=242,
    /// <summary>
    /// RspRadarInfoChange 243 is response-only, which shifts the parity so that ReqRadarDesc takes
    /// the even number 244 and RspRadarDesc 245. RspHeroEnergyChange 246 shifts it back, leaving
    /// ReqHeroSkillClear at 247.
    /// </summary>
    [ProtoEnum(Name="RspRadarInfoChange", Value=243)]
    RspRadarInfoChange=243,
    [ProtoEnum(Name="ReqRadarDesc", Value=244)]
    ReqRadarDesc=244,
    [ProtoEnum(Name="RspRadarDesc", Value=245)]
    RspRadarDesc=245,
    [ProtoEnum(Name="RspHeroEnergyChange", Value=246)]
    RspHeroEnergyChange=246,
    [ProtoEnum(Name="ReqHeroSkillClear", Value=247)]
    ReqHeroSkillClear=247,
    [ProtoEnum(Name="RspHeroSkillClear", Value=248)]
    RspHeroSkillClear=248,
    [ProtoEnum(Name="ReqGetReplyComment", Value=249)]
    ReqGetReplyComment=249,
    [ProtoEnum(Name="RspGetReplyComment", Value=250)]
    RspGetReplyComment=250,
    /// <summary>
    /// RspNoticeMissionComplete (251) is response-only, so the VIP, GM and buff codes that follow,
    /// from 252 to 263, pair an even request with the odd number above it.
    /// </summary>
    [ProtoEnum(Name="RspNoticeMissionComplete", Value=251)]
    RspNoticeMissionComplete=251,
    [ProtoEnum(Name="ReqAddVipPoints", Value=252)]
    ReqAddVipPoints=252,
    [ProtoEnum(Name="RspAddVipPoints", Value=253)]
    RspAddVipPoints=253,
    [ProtoEnum(Name="ReqVipOn", Value=254)]
    ReqVipOn=254,
    [ProtoEnum(Name="RspVipOn", Value=255)]
    RspVipOn=255,
    [ProtoEnum(Name="ReqGetVipInfo", Value=256)]
    ReqGetVipInfo=256,
    [ProtoEnum(Name="RspGetVipInfo", Value=257)]
    RspGetVipInfo=257,
    [ProtoEnum(Name="ReqGM", Value=258)]
    ReqGM=258,
    [ProtoEnum(Name="RspGM", Value=259)]
    RspGM=259,
    [ProtoEnum(Name="ReqGetGmInfo", Value=260)]
    ReqGetGmInfo=260,
    [ProtoEnum(Name="RspGetGmInfo", Value=261)]
    RspGetGmInfo=261,
    [ProtoEnum(Name="ReqAddBuff", Value=262)]
    ReqAddBuff=262,
    [ProtoEnum(Name="RspAddBuff", Value=263)]
    RspAddBuff=263,
    /// <summary>
    /// RspNoticeBuffChange 264 is response-only. The building-stop, progress-stop and device-id
    /// pairs from 265 to 270 then use odd requests.
    /// </summary>
    [ProtoEnum(Name="RspNoticeBuffChange", Value=264)]
    RspNoticeBuffChange=264,
    [ProtoEnum(Name="ReqBuildingStop", Value=265)]
    ReqBuildingStop=265,
    [ProtoEnum(Name="RspBuildingStop", Value=266)]
    RspBuildingStop=266,
    [ProtoEnum(Name="ReqProgressStop", Value=267)]
    ReqProgressStop=267,
    [ProtoEnum(Name="RspProgressStop", Value=268)]
    RspProgressStop=268,
    [ProtoEnum(Name="ReqUpdateDeviceID", Value=269)]
    ReqUpdateDeviceID=269,
    [ProtoEnum(Name="RspUpdateDeviceID", Value=270)]
    RspUpdateDeviceID=270,
    /// <summary>
    /// RspHeroStatusChange takes 273. No member uses 271 or 272, and 274 through 278 are also
    /// unused before RspAwardRsp at 279.
    /// </summary>
    [ProtoEnum(Name="RspHeroStatusChange", Value=273)]
    RspHeroStatusChange=273,
    [ProtoEnum(Name="RspAwardRsp", Value=279)]
    RspAwardRsp=279,
    [ProtoEnum(Name="RspNoticeEventPoints", Value=280)]
    RspNoticeEventPoints=280,
    /// <summary>
    /// ReqJoinEvent (282) has no response, and no member uses 281. The buy-result, trade-sequence,
    /// cash-store and bank pairs from 283 to 290 are odd request, even response.
    /// </summary>
    [ProtoEnum(Name="ReqJoinEvent", Value=282)]
    ReqJoinEvent=282,
    [ProtoEnum(Name="ReqGetBuyResult", Value=283)]
    ReqGetBuyResult=283,
    [ProtoEnum(Name="RspGetBuyResult", Value=284)]
    RspGetBuyResult=284,
    [ProtoEnum(Name="ReqCreatTradeSeq", Value=285)]
    ReqCreatTradeSeq=285,
    [ProtoEnum(Name="RspCreatTradeSeq", Value=286)]
    RspCreatTradeSeq=286,
    [ProtoEnum(Name="ReqCashStore", Value=287)]
    ReqCashStore=287,
    [ProtoEnum(Name="RspCashStore", Value=288)]
    RspCashStore=288,
    [ProtoEnum(Name="ReqGetBankInfo", Value=289)]
    ReqGetBankInfo=289,
    [ProtoEnum(Name="RspGetBankInfo", Value=290)]
    RspGetBankInfo=290,
    /// <summary>
    /// ReqAddUnionEventPoint (291) has no response. No member uses 292 or 293, and
    /// RspNoticeUnionScoreChange at 294 is response-only.
    /// </summary>
    [ProtoEnum(Name="ReqAddUnionEventPoint", Value=291)]
    ReqAddUnionEventPoint=291,
    [ProtoEnum(Name="RspNoticeUnionScoreChange", Value=294)]
    RspNoticeUnionScoreChange=294,
    /// <summary>
    /// The name and picture changes at 295–298 pair odd requests with even responses.
    /// RspMonsterAwardInfo 299 is response-only, which makes ReqSpecialRank even at 300.
    /// </summary>
    [ProtoEnum(Name="ReqChangeUserName", Value=295)]
    ReqChangeUserName=295,
    [ProtoEnum(Name="RspChangeUserName", Value=296)]
    RspChangeUserName=296,
    [ProtoEnum(Name="ReqChangeUserPic", Value=297)]
    ReqChangeUserPic=297,
    [ProtoEnum(Name="RspChangeUserPic", Value=298)]
    RspChangeUserPic=298,
    [ProtoEnum(Name="RspMonsterAwardInfo", Value=299)]
    RspMonsterAwardInfo=299,
    [ProtoEnum(Name="ReqSpecialRank", Value=300)]
    ReqSpecialRank=300,
    [ProtoEnum(Name="RspSpecialRank", Value=301)]
    RspSpecialRank=301,
    [ProtoEnum(Name="RspNoticeEquitTimeOut", Value=302)]
    RspNoticeEquitTimeOut=302,
    [ProtoEnum(Name="ReqAskHelpArmyBack", Value=303)]
    ReqAskHelpArmyBack=303,
    [ProtoEnum(Name="RspAskHelpArmyBack", Value=304)]
    RspAskHelpArmyBack=304,
    [ProtoEnum(Name="ReqGetUnionList", Value=305)]
    ReqGetUnionList=305,
    [ProtoEnum(Name="RspGetUnionList", Value=306)]
    RspGetUnionList=306,
    [ProtoEnum(Name="ReqLoginGift", Value=307)]
    ReqLoginGift=307,
    [ProtoEnum(Name="RspLoginGift", Value=308)]
    RspLoginGift=308,
    [ProtoEnum(Name="ReqHeart", Value=309)]
    ReqHeart=309,
    [ProtoEnum(Name="RspHeart", Value=310)]
    RspHeart=310,
    [ProtoEnum(Name="ReqChangeUserNotice", Value=311)]
    ReqChangeUserNotice=311,
    [ProtoEnum(Name="RspChangeUserNotice", Value=312)]
    RspChangeUserNotice=312,
    /// <summary>
    /// ReqGetUnionMember (313) has no response code. The next number, 314, is ReqGetUnionNick,
    /// answered at 315, and RspVersionRefresh 316 is response-only.
    /// </summary>
    [ProtoEnum(Name="ReqGetUnionMember", Value=313)]
    ReqGetUnionMember=313,
    [ProtoEnum(Name="ReqGetUnionNick", Value=314)]
    ReqGetUnionNick=314,
    [ProtoEnum(Name="RspGetUnionNick", Value=315)]
    RspGetUnionNick=315,
    [ProtoEnum(Name="RspVersionRefresh", Value=316)]
    RspVersionRefresh=316,
    [ProtoEnum(Name="ReqToolGetEventList", Value=317)]
    ReqToolGetEventList=317,
    [ProtoEnum(Name="RspToolGetEventList", Value=318)]
    RspToolGetEventList=318,
    [ProtoEnum(Name="ReqGuideSet", Value=319)]
    ReqGuideSet=319,
    [ProtoEnum(Name="RspGuideSet", Value=320)]
    RspGuideSet=320,
    [ProtoEnum(Name="ReqGetUnionGiftHistory", Value=321)]
    ReqGetUnionGiftHistory=321,
    [ProtoEnum(Name="RspGetUnionGiftHistory", Value=322)]
    RspGetUnionGiftHistory=322,
    [ProtoEnum(Name="ReqGetAwardInfo", Value=323)]
    ReqGetAwardInfo=323,
    [ProtoEnum(Name="RspGetAwardInfo", Value=324)]
    RspGetAwardInfo=324,
    [ProtoEnum(Name="ReqGetSysRward", Value=325)]
    ReqGetSysRward=325,
    [ProtoEnum(Name="RspGetSysRward", Value=326)]
    RspGetSysRward=326,
    /// <summary>
    /// RspNotice (327) is response-only. The bookmark codes 328–337 then pair even requests with
    /// odd responses.
    /// </summary>
    [ProtoEnum(Name="RspNotice", Value=327)]
    RspNotice=327,
    [ProtoEnum(Name="ReqAddBookmarkCap", Value=328)]
    ReqAddBookmarkCap=328,
    [ProtoEnum(Name="RspAddBookmarkCap", Value=329)]
    RspAddBookmarkCap=329,
    [ProtoEnum(Name="ReqAddBookmark", Value=330)]
    ReqAddBookmark=330,
    [ProtoEnum(Name="RspAddBookmark", Value=331)]
    RspAddBookmark=331,
    [ProtoEnum(Name="ReqDeleteBookmark", Value=332)]
    ReqDeleteBookmark=332,
    [ProtoEnum(Name="RspDeleteBookmark", Value=333)]
    RspDeleteBookmark=333,
    [ProtoEnum(Name="ReqChangeBookmark", Value=334)]
    ReqChangeBookmark=334,
    [ProtoEnum(Name="RspChangeBookmark", Value=335)]
    RspChangeBookmark=335,
    [ProtoEnum(Name="ReqGetBookmarkList", Value=336)]
    ReqGetBookmarkList=336,
    [ProtoEnum(Name="RspGetBookmarkList", Value=337)]
    RspGetBookmarkList=337,
    [ProtoEnum(Name="ReqMonsterInsideAttack", Value=338)]
    ReqMonsterInsideAttack=338,
    [ProtoEnum(Name="RspMonsterInsideAttack", Value=339)]
    RspMonsterInsideAttack=339,
    /// <summary>
    /// ReqChangeUnionNotice 340 and RspChangeUnionNotice 341 hold the highest numbers in the first
    /// band, leaving 342 through 9999 unassigned below ReqCSEnd. A counterpart pair appears in the
    /// 20001–30000 band at 20421/20422.
    /// </summary>
    [ProtoEnum(Name="ReqChangeUnionNotice", Value=340)]
    ReqChangeUnionNotice=340,
    [ProtoEnum(Name="RspChangeUnionNotice", Value=341)]
    RspChangeUnionNotice=341,
    /// <summary>
    /// ReqCSEnd (10000) closes the first band and ReqCMBegin (10001) opens the next, so no number
    /// lies between the two. The markers are ordinary members with their own ProtoEnum attributes,
    /// so they map to wire numbers like any command.
    /// </summary>
    [ProtoEnum(Name="ReqCSEnd", Value=10000)]
    ReqCSEnd=10000,
    [ProtoEnum(Name="ReqCMBegin", Value=10001)]
    ReqCMBegin=10001,
    /// <summary>
    /// The 10001–20000 band holds only three request/response pairs, at 10002 through 10007.
    /// Everything from 10008 to 19999 is unassigned.
    /// </summary>
    [ProtoEnum(Name="ReqGetMapInfo", Value=10002)]
    ReqGetMapInfo=10002,
    [ProtoEnum(Name="RspGetMapInfo", Value=10003)]
    RspGetMapInfo=10003,
    [ProtoEnum(Name="ReqBigMap", Value=10004)]
    ReqBigMap=10004,
    [ProtoEnum(Name="RspBigMap", Value=10005)]
    RspBigMap=10005,
    [ProtoEnum(Name="ReqKing", Value=10006)]
    ReqKing=10006,
    [ProtoEnum(Name="RspKing", Value=10007)]
    RspKing=10007,
    /// <summary>
    /// ReqCMEnd (20000) is the last value before ReqSSBegin at 20001.
    /// </summary>
    [ProtoEnum(Name="ReqCMEnd", Value=20000)]
    ReqCMEnd=20000,
    [ProtoEnum(Name="ReqSSBegin", Value=20001)]
    ReqSSBegin=20001,
    /// <summary>
    /// ReqRouteLogin 20002/RspRouteLogin 20003 and the log-out pair at 20004/20005 open the
    /// 20001–30000 band. No member uses 20006 through 20018.
    /// </summary>
    [ProtoEnum(Name="ReqRouteLogin", Value=20002)]
    ReqRouteLogin=20002,
    [ProtoEnum(Name="RspRouteLogin", Value=20003)]
    RspRouteLogin=20003,
    [ProtoEnum(Name="ReqRouteLogOut", Value=20004)]
    ReqRouteLogOut=20004,
    [ProtoEnum(Name="RspRouteLogOut", Value=20005)]
    RspRouteLogOut=20005,
    /// <summary>
    /// ReqSSRankUpdate (20019) has no response. The rank-info pairs at 20020/20021 and 20022/20023
    /// pair even requests with odd responses.
    /// </summary>
    [ProtoEnum(Name="ReqSSRankUpdate", Value=20019)]
    ReqSSRankUpdate=20019,
    [ProtoEnum(Name="ReqSSRankInfo", Value=20020)]
    ReqSSRankInfo=20020,
    [ProtoEnum(Name="RspSSRankInfo", Value=20021)]
    RspSSRankInfo=20021,
    [ProtoEnum(Name="ReqSSAllianceRankInfo", Value=20022)]
    ReqSSAllianceRankInfo=20022,
    [ProtoEnum(Name="RspSSAllianceRankInfo", Value=20023)]
    RspSSAllianceRankInfo=20023,
    [ProtoEnum(Name="ReqSSCreateUnion", Value=20024)]
    ReqSSCreateUnion=20024,
    [ProtoEnum(Name="RspSSCreateUnion", Value=20025)]
    RspSSCreateUnion=20025,
    /// <summary>
    /// Union codes in this band mirror the union codes of the first band, but not at a fixed
    /// offset. ReqJoinUnion 73 → ReqSSJoinUnion 20026 and ReqInviteUnion 75 → ReqSSInviteUnion
    /// 20028 both differ by 19953. ReqQuitUnion 87 → ReqSSQuitUnion 20038 differs by 19951, so each
    /// mirror must be named, not computed.
    /// </summary>
    [ProtoEnum(Name="ReqSSJoinUnion", Value=20026)]
    ReqSSJoinUnion=20026,
    [ProtoEnum(Name="RspSSJoinUnion", Value=20027)]
    RspSSJoinUnion=20027,
    [ProtoEnum(Name="ReqSSInviteUnion", Value=20028)]
    ReqSSInviteUnion=20028,
    [ProtoEnum(Name="RspSSInviteUnion", Value=20029)]
    RspSSInviteUnion=20029,
    [ProtoEnum(Name="ReqSSRefuseInvite", Value=20030)]
    ReqSSRefuseInvite=20030,
    [ProtoEnum(Name="RspSSRefuseInvite", Value=20031)]
    RspSSRefuseInvite=20031,
    [ProtoEnum(Name="ReqSSRefuseJoin", Value=20032)]
    ReqSSRefuseJoin=20032,
    [ProtoEnum(Name="RspSSRefuseJoin", Value=20033)]
    RspSSRefuseJoin=20033,
    [ProtoEnum(Name="ReqSSAgreeInvite", Value=20034)]
    ReqSSAgreeInvite=20034,
    [ProtoEnum(Name="RspSSAgreeInvite", Value=20035)]
    RspSSAgreeInvite=20035,
    [ProtoEnum(Name="ReqSSAgreeJoin", Value=20036)]
    ReqSSAgreeJoin=20036,
    [ProtoEnum(Name="RspSSAgreeJoin", Value=20037)]
    RspSSAgreeJoin=20037,
    [ProtoEnum(Name="ReqSSQuitUnion", Value=20038)]
    ReqSSQuitUnion=20038,
    [ProtoEnum(Name="RspSSQuitUnion", Value=20039)]
    RspSSQuitUnion=20039,
    /// <summary>
    /// ReqSSKickMember (20040) has no response, which flips the parity. From ReqSSCancelUnion 20041
    /// through RspSSGetUnionGift 20076, each odd request is answered at the even number above it,
    /// with the same suffix.
    /// </summary>
    [ProtoEnum(Name="ReqSSKickMember", Value=20040)]
    ReqSSKickMember=20040,
    [ProtoEnum(Name="ReqSSCancelUnion", Value=20041)]
    ReqSSCancelUnion=20041,
    [ProtoEnum(Name="RspSSCancelUnion", Value=20042)]
    RspSSCancelUnion=20042,
    [ProtoEnum(Name="ReqSSCheckMember", Value=20043)]
    ReqSSCheckMember=20043,
    [ProtoEnum(Name="RspSSCheckMember", Value=20044)]
    RspSSCheckMember=20044,
    [ProtoEnum(Name="ReqSSUnionNeedSpeed", Value=20045)]
    ReqSSUnionNeedSpeed=20045,
    [ProtoEnum(Name="RspSSUnionNeedSpeed", Value=20046)]
    RspSSUnionNeedSpeed=20046,
    [ProtoEnum(Name="ReqSSUnionCancelSpeed", Value=20047)]
    ReqSSUnionCancelSpeed=20047,
    [ProtoEnum(Name="RspSSUnionCancelSpeed", Value=20048)]
    RspSSUnionCancelSpeed=20048,
    [ProtoEnum(Name="ReqSSUnionSpeed", Value=20049)]
    ReqSSUnionSpeed=20049,
    [ProtoEnum(Name="RspSSUnionSpeed", Value=20050)]
    RspSSUnionSpeed=20050,
    [ProtoEnum(Name="ReqSSRefuseSpeak", Value=20051)]
    ReqSSRefuseSpeak=20051,
    [ProtoEnum(Name="RspSSRefuseSpeak", Value=20052)]
    RspSSRefuseSpeak=20052,
    [ProtoEnum(Name="ReqSSUnionChangeLevel", Value=20053)]
    ReqSSUnionChangeLevel=20053,
    [ProtoEnum(Name="RspSSUnionChangeLevel", Value=20054)]
    RspSSUnionChangeLevel=20054,
    [ProtoEnum(Name="ReqSSUnionFightBegin", Value=20055)]
    ReqSSUnionFightBegin=20055,
    [ProtoEnum(Name="RspSSUnionFightBegin", Value=20056)]
    RspSSUnionFightBegin=20056,
    [ProtoEnum(Name="ReqSSUnionDefenceBegin", Value=20057)]
    ReqSSUnionDefenceBegin=20057,
    [ProtoEnum(Name="RspSSUnionDefenceBegin", Value=20058)]
    RspSSUnionDefenceBegin=20058,
    [ProtoEnum(Name="ReqSSAttackEnd", Value=20059)]
    ReqSSAttackEnd=20059,
    [ProtoEnum(Name="RspSSAttackEnd", Value=20060)]
    RspSSAttackEnd=20060,
    [ProtoEnum(Name="ReqSSAttackGet", Value=20061)]
    ReqSSAttackGet=20061,
    [ProtoEnum(Name="RspSSAttackGet", Value=20062)]
    RspSSAttackGet=20062,
    [ProtoEnum(Name="ReqSSUnionAttack", Value=20063)]
    ReqSSUnionAttack=20063,
    [ProtoEnum(Name="RspSSUnionAttack", Value=20064)]
    RspSSUnionAttack=20064,
    [ProtoEnum(Name="ReqSSUnionFightPosAdd", Value=20065)]
    ReqSSUnionFightPosAdd=20065,
    [ProtoEnum(Name="RspSSUnionFightPosAdd", Value=20066)]
    RspSSUnionFightPosAdd=20066,
    [ProtoEnum(Name="ReqSSChangeLeader", Value=20067)]
    ReqSSChangeLeader=20067,
    [ProtoEnum(Name="RspSSChangeLeader", Value=20068)]
    RspSSChangeLeader=20068,
    [ProtoEnum(Name="ReqSSUnionComplexInfo", Value=20069)]
    ReqSSUnionComplexInfo=20069,
    [ProtoEnum(Name="RspSSUnionComplexInfo", Value=20070)]
    RspSSUnionComplexInfo=20070,
    [ProtoEnum(Name="ReqSSChangeUnionInfo", Value=20071)]
    ReqSSChangeUnionInfo=20071,
    [ProtoEnum(Name="RspSSChangeUnionInfo", Value=20072)]
    RspSSChangeUnionInfo=20072,
    [ProtoEnum(Name="ReqSSOpenUnion", Value=20073)]
    ReqSSOpenUnion=20073,
    [ProtoEnum(Name="RspSSOpenUnion", Value=20074)]
    RspSSOpenUnion=20074,
    [ProtoEnum(Name="ReqSSGetUnionGift", Value=20075)]
    ReqSSGetUnionGift=20075,
    [ProtoEnum(Name="RspSSGetUnionGift", Value=20076)]
    RspSSGetUnionGift=20076,
    /// <summary>
    /// ReqSSMarkUnionItem 20077 and ReqSSBuyUnionItem 20078 are both followed by
    /// RspSSUnionItemChange 20079, matching the 116–118 layout of the first band.
    /// </summary>
    [ProtoEnum(Name="ReqSSMarkUnionItem", Value=20077)]
    ReqSSMarkUnionItem=20077,
    [ProtoEnum(Name="ReqSSBuyUnionItem", Value=20078)]
    ReqSSBuyUnionItem=20078,
    [ProtoEnum(Name="RspSSUnionItemChange", Value=20079)]
    RspSSUnionItemChange=20079,
    [ProtoEnum(Name="ReqSSAddUnionGift", Value=20080)]
    ReqSSAddUnionGift=20080,
    [ProtoEnum(Name="RspSSAddUnionGift", Value=20081)]
    RspSSAddUnionGift=20081,
    /// <summary>
    /// ReqSSUpUnionItem (20082) has no response. The score, gift-score and count codes from 20083
    /// to 20092 are odd-request, even-response pairs.
    /// </summary>
    [ProtoEnum(Name="ReqSSUpUnionItem", Value=20082)]
    ReqSSUpUnionItem=20082,
    [ProtoEnum(Name="ReqSSAddUnionScore", Value=20083)]
    ReqSSAddUnionScore=20083,
    [ProtoEnum(Name="RspSSAddUnionScore", Value=20084)]
    RspSSAddUnionScore=20084,
    [ProtoEnum(Name="ReqSSAddUnionGiftScore", Value=20085)]
    ReqSSAddUnionGiftScore=20085,
    [ProtoEnum(Name="RspSSAddUnionGiftScore", Value=20086)]
    RspSSAddUnionGiftScore=20086,
    [ProtoEnum(Name="ReqSSGetUnionstoreHistoryNum", Value=20087)]
    ReqSSGetUnionstoreHistoryNum=20087,
    [ProtoEnum(Name="RspSSGetUnionstoreHistoryNum", Value=20088)]
    RspSSGetUnionstoreHistoryNum=20088,
    [ProtoEnum(Name="ReqSSGetUnionSpeakNum", Value=20089)]
    ReqSSGetUnionSpeakNum=20089,
    [ProtoEnum(Name="RspSSGetUnionSpeakNum", Value=20090)]
    RspSSGetUnionSpeakNum=20090,
    [ProtoEnum(Name="ReqSSAddUnionSpeakNum", Value=20091)]
    ReqSSAddUnionSpeakNum=20091,
    [ProtoEnum(Name="RspSSAddUnionSpeakNum", Value=20092)]
    RspSSAddUnionSpeakNum=20092,
    /// <summary>
    /// ReqSSCancelInvite 20093 and ReqSSCancelJoin 20094 are requests with no response, like their
    /// first-band counterparts at 135 and 136.
    /// </summary>
    [ProtoEnum(Name="ReqSSCancelInvite", Value=20093)]
    ReqSSCancelInvite=20093,
    [ProtoEnum(Name="ReqSSCancelJoin", Value=20094)]
    ReqSSCancelJoin=20094,
    [ProtoEnum(Name="ReqSSGetUnion", Value=20095)]
    ReqSSGetUnion=20095,
    [ProtoEnum(Name="RspSSGetUnion", Value=20096)]
    RspSSGetUnion=20096,
    /// <summary>
    /// ReqSSUnionAllSimpleInfoUpdate 20097 and ReqSSUnionSimpleInfoUpdate 20098 have no response.
    /// The get pair follows at 20099/20100, and the user versions repeat the same shape at
    /// 20101–20104.
    /// </summary>
    [ProtoEnum(Name="ReqSSUnionAllSimpleInfoUpdate", Value=20097)]
    ReqSSUnionAllSimpleInfoUpdate=20097,
    [ProtoEnum(Name="ReqSSUnionSimpleInfoUpdate", Value=20098)]
    ReqSSUnionSimpleInfoUpdate=20098,
    [ProtoEnum(Name="ReqSSGetUnionSimpleInfo", Value=20099)]
    ReqSSGetUnionSimpleInfo=20099,
    [ProtoEnum(Name="RspSSGetUnionSimpleInfo", Value=20100)]
    RspSSGetUnionSimpleInfo=20100,
    [ProtoEnum(Name="ReqSSUserAllSimpleInfoUpdate", Value=20101)]
    ReqSSUserAllSimpleInfoUpdate=20101,
    [ProtoEnum(Name="ReqSSUserSimpleInfoUpdate", Value=20102)]
    ReqSSUserSimpleInfoUpdate=20102,
    [ProtoEnum(Name="ReqSSGetUserSimpleInfo", Value=20103)]
    ReqSSGetUserSimpleInfo=20103,
    [ProtoEnum(Name="RspSSGetUserSimpleInfo", Value=20104)]
    RspSSGetUserSimpleInfo=20104,
    [ProtoEnum(Name="ReqSSChangeUnionName", Value=20105)]
    ReqSSChangeUnionName=20105,
    [ProtoEnum(Name="RspSSChangeUnionName", Value=20106)]
    RspSSChangeUnionName=20106,
    /// <summary>
    /// ReqSSUpdateName (20107) is answered by RspSSUpdateName at 20400, which is 293 numbers later.
    /// ReqSSDeleteName 20108 and ReqSSChangeName 20109 have no response code.
    /// </summary>
    [ProtoEnum(Name="ReqSSUpdateName", Value=20107)]
    ReqSSUpdateName=20107,
    [ProtoEnum(Name="ReqSSDeleteName", Value=20108)]
    ReqSSDeleteName=20108,
    [ProtoEnum(Name="ReqSSChangeName", Value=20109)]
    ReqSSChangeName=20109,
    [ProtoEnum(Name="ReqSSUnionUpdateSpeed", Value=20110)]
    ReqSSUnionUpdateSpeed=20110,
    [ProtoEnum(Name="RspSSUnionUpdateSpeed", Value=20111)]
    RspSSUnionUpdateSpeed=20111,
    [ProtoEnum(Name="ReqSSUnionArmySpeed", Value=20112)]
    ReqSSUnionArmySpeed=20112,
    [ProtoEnum(Name="RspSSUnionArmySpeed", Value=20113)]
    RspSSUnionArmySpeed=20113,
    [ProtoEnum(Name="ReqSSCancelUnionAttack", Value=20114)]
    ReqSSCancelUnionAttack=20114,
    [ProtoEnum(Name="RspSSCancelUnionAttack", Value=20115)]
    RspSSCancelUnionAttack=20115,
    /// <summary>
    /// ReqSSUnionAutoAttack 20116 has no response, ReqSSNoticeUnionAttack pairs at 20117/20118, and
    /// ReqSSUnionResult 20119 ends the run. Numbers 20120 through 20219 are unassigned, and mail
    /// codes resume at 20220.
    /// </summary>
    [ProtoEnum(Name="ReqSSUnionAutoAttack", Value=20116)]
    ReqSSUnionAutoAttack=20116,
    [ProtoEnum(Name="ReqSSNoticeUnionAttack", Value=20117)]
    ReqSSNoticeUnionAttack=20117,
    [ProtoEnum(Name="RspSSNoticeUnionAttack", Value=20118)]
    RspSSNoticeUnionAttack=20118,
    [ProtoEnum(Name="ReqSSUnionResult", Value=20119)]
    ReqSSUnionResult=20119,
    /// <summary>
    /// SS mail codes 20220–20231 pair even requests with odd responses, in the order insert,
    /// delete, save, mark, info get and description get.
    /// </summary>
    [ProtoEnum(Name="ReqSSMailInsert", Value=20220)]
    ReqSSMailInsert=20220,
    [ProtoEnum(Name="RspSSMailInsert", Value=20221)]
    RspSSMailInsert=20221,
    [ProtoEnum(Name="ReqSSMailDel", Value=20222)]
    ReqSSMailDel=20222,
    [ProtoEnum(Name="RspSSMailDel", Value=20223)]
    RspSSMailDel=20223,
    [ProtoEnum(Name="ReqSSMailSave", Value=20224)]
    ReqSSMailSave=20224,
    [ProtoEnum(Name="RspSSMailSave", Value=20225)]
    RspSSMailSave=20225,
    [ProtoEnum(Name="ReqSSMailMark", Value=20226)]
    ReqSSMailMark=20226,
    [ProtoEnum(Name="RspSSMailMark", Value=20227)]
    RspSSMailMark=20227,
    [ProtoEnum(Name="ReqSSMailInfoGet", Value=20228)]
    ReqSSMailInfoGet=20228,
    [ProtoEnum(Name="RspSSMailInfoGet", Value=20229)]
    RspSSMailInfoGet=20229,
    [ProtoEnum(Name="ReqSSMailDescGet", Value=20230)]
    ReqSSMailDescGet=20230,
    [ProtoEnum(Name="RspSSMailDescGet", Value=20231)]
    RspSSMailDescGet=20231,
    [ProtoEnum(Name="ReqSSUnionDefenceChange", Value=20232)]
    ReqSSUnionDefenceChange=20232,
    [ProtoEnum(Name="RspSSUnionDefenceChange", Value=20233)]
    RspSSUnionDefenceChange=20233,
    /// <summary>
    /// Comment codes 20234–20245 pair even requests with odd responses. The user set has insert,
    /// delete and info get; the union set has insert, info get and a CommInfoGet pair at
    /// 20244/20245.
    /// </summary>
    [ProtoEnum(Name="ReqSSUserCommentInsert", Value=20234)]
    ReqSSUserCommentInsert=20234,
    [ProtoEnum(Name="RspSSUserCommentInsert", Value=20235)]
    RspSSUserCommentInsert=20235,
    [ProtoEnum(Name="ReqSSUserCommentDel", Value=20236)]
    ReqSSUserCommentDel=20236,
    [ProtoEnum(Name="RspSSUserCommentDel", Value=20237)]
    RspSSUserCommentDel=20237,
    [ProtoEnum(Name="ReqSSUserCommentInfoGet", Value=20238)]
    ReqSSUserCommentInfoGet=20238,
    [ProtoEnum(Name="RspSSUserCommentInfoGet", Value=20239)]
    RspSSUserCommentInfoGet=20239,
    [ProtoEnum(Name="ReqSSUnionCommentInsert", Value=20240)]
    ReqSSUnionCommentInsert=20240,
    [ProtoEnum(Name="RspSSUnionCommentInsert", Value=20241)]
    RspSSUnionCommentInsert=20241,
    [ProtoEnum(Name="ReqSSUnionCommentInfoGet", Value=20242)]
    ReqSSUnionCommentInfoGet=20242,
    [ProtoEnum(Name="RspSSUnionCommentInfoGet", Value=20243)]
    RspSSUnionCommentInfoGet=20243,
    [ProtoEnum(Name="ReqSSUnionCommInfoGet", Value=20244)]
    ReqSSUnionCommInfoGet=20244,
    [ProtoEnum(Name="RspSSUnionCommInfoGet", Value=20245)]
    RspSSUnionCommInfoGet=20245,
    [ProtoEnum(Name="ReqSSInsertGraveInfo", Value=20246)]
    ReqSSInsertGraveInfo=20246,
    [ProtoEnum(Name="RspSSInsertGraveInfo", Value=20247)]
    RspSSInsertGraveInfo=20247,
    [ProtoEnum(Name="ReqSSGetGraveInfo", Value=20248)]
    ReqSSGetGraveInfo=20248,
    [ProtoEnum(Name="RspSSGetGraveInfo", Value=20249)]
    RspSSGetGraveInfo=20249,
    [ProtoEnum(Name="ReqSSUserReplyInfoGet", Value=20250)]
    ReqSSUserReplyInfoGet=20250,
    [ProtoEnum(Name="RspSSUserReplyInfoGet", Value=20251)]
    RspSSUserReplyInfoGet=20251,
    [ProtoEnum(Name="ReqSSUnionAttackChange", Value=20252)]
    ReqSSUnionAttackChange=20252,
    [ProtoEnum(Name="RspSSUnionAttackChange", Value=20253)]
    RspSSUnionAttackChange=20253,
    [ProtoEnum(Name="ReqSSUnionKing", Value=20254)]
    ReqSSUnionKing=20254,
    [ProtoEnum(Name="RspSSUnionKing", Value=20255)]
    RspSSUnionKing=20255,
    /// <summary>
    /// ReqSSUserLogin (20256) has no response. NoticeSSEvent (20257) introduces a third prefix,
    /// Notice, which NoticeSSWriteXml at 20264 uses again; anything that sorts members into Req or
    /// Rsp by prefix has to account for these two.
    /// </summary>
    [ProtoEnum(Name="ReqSSUserLogin", Value=20256)]
    ReqSSUserLogin=20256,
    [ProtoEnum(Name="NoticeSSEvent", Value=20257)]
    NoticeSSEvent=20257,
    [ProtoEnum(Name="ReqSSUserJoinEvent", Value=20258)]
    ReqSSUserJoinEvent=20258,
    [ProtoEnum(Name="RspSSUserJoinEvent", Value=20259)]
    RspSSUserJoinEvent=20259,
    [ProtoEnum(Name="ReqSSEventChangeInfo", Value=20260)]
    ReqSSEventChangeInfo=20260,
    [ProtoEnum(Name="RspSSEventChangeInfo", Value=20261)]
    RspSSEventChangeInfo=20261,
    [ProtoEnum(Name="ReqSSUnionJoinEvent", Value=20262)]
    ReqSSUnionJoinEvent=20262,
    [ProtoEnum(Name="RspSSUnionJoinEvent", Value=20263)]
    RspSSUnionJoinEvent=20263,
    [ProtoEnum(Name="NoticeSSWriteXml", Value=20264)]
    NoticeSSWriteXml=20264,
    [ProtoEnum(Name="ReqSSUnionMember", Value=20265)]
    ReqSSUnionMember=20265,
    [ProtoEnum(Name="RspSSUnionMember", Value=20266)]
    RspSSUnionMember=20266,
    /// <summary>
    /// The fight codes here repeat a three-member shape: a request, then a Result request, then the
    /// Result response. For example, ReqSSHeroAttack is 20267, ReqSSHeroAttackResult 20268 and
    /// RspSSHeroAttackResult 20269. The center, camp, city and source fights use 20274–20276,
    /// 20277–20279, 20280–20282 and 20285–20287.
    /// </summary>
    [ProtoEnum(Name="ReqSSHeroAttack", Value=20267)]
    ReqSSHeroAttack=20267,
    [ProtoEnum(Name="ReqSSHeroAttackResult", Value=20268)]
    ReqSSHeroAttackResult=20268,
    [ProtoEnum(Name="RspSSHeroAttackResult", Value=20269)]
    RspSSHeroAttackResult=20269,
    [ProtoEnum(Name="ReqSSSpy", Value=20270)]
    ReqSSSpy=20270,
    [ProtoEnum(Name="ReqSSSourceArrive", Value=20271)]
    ReqSSSourceArrive=20271,
    [ProtoEnum(Name="ReqSSUnionArrive", Value=20272)]
    ReqSSUnionArrive=20272,
    [ProtoEnum(Name="ReqSSHelpArrive", Value=20273)]
    ReqSSHelpArrive=20273,
    [ProtoEnum(Name="ReqSSCenterFight", Value=20274)]
    ReqSSCenterFight=20274,
    [ProtoEnum(Name="ReqSSCenterFightResult", Value=20275)]
    ReqSSCenterFightResult=20275,
    [ProtoEnum(Name="RspSSCenterFightResult", Value=20276)]
    RspSSCenterFightResult=20276,
    [ProtoEnum(Name="ReqSSCampFight", Value=20277)]
    ReqSSCampFight=20277,
    [ProtoEnum(Name="ReqSSCampFightResult", Value=20278)]
    ReqSSCampFightResult=20278,
    [ProtoEnum(Name="RspSSCampFightResult", Value=20279)]
    RspSSCampFightResult=20279,
    [ProtoEnum(Name="ReqSSCityFight", Value=20280)]
    ReqSSCityFight=20280,
    [ProtoEnum(Name="ReqSSCityFightResult", Value=20281)]
    ReqSSCityFightResult=20281,
    [ProtoEnum(Name="RspSSCityFightResult", Value=20282)]
    RspSSCityFightResult=20282,
    /// <summary>
    /// ReqSSMissileAttack 20283 and ReqSSNuclearAttack 20284 have no responses. A separate
    /// ReqNuclearAttack, without the SS letters, sits at 20322; the two names differ only by those
    /// letters and carry different numbers.
    /// </summary>
    [ProtoEnum(Name="ReqSSMissileAttack", Value=20283)]
    ReqSSMissileAttack=20283,
    [ProtoEnum(Name="ReqSSNuclearAttack", Value=20284)]
    ReqSSNuclearAttack=20284,
    [ProtoEnum(Name="ReqSSSourceFight", Value=20285)]
    ReqSSSourceFight=20285,
    [ProtoEnum(Name="ReqSSSourceFightResult", Value=20286)]
    ReqSSSourceFightResult=20286,
    [ProtoEnum(Name="RspSSSourceFightResult", Value=20287)]
    RspSSSourceFightResult=20287,
    [ProtoEnum(Name="ReqSSArmyBackCity", Value=20288)]
    ReqSSArmyBackCity=20288,
    [ProtoEnum(Name="ReqSSMove", Value=20289)]
    ReqSSMove=20289,
    [ProtoEnum(Name="RspSSMove", Value=20290)]
    RspSSMove=20290,
    /// <summary>
    /// Source begin and source end use the same three-member shape as the fights, at 20291–20293
    /// and 20294–20296. ReqSSSourceStop 20297 stands alone, and ReqSSArmyCamp repeats the shape at
    /// 20298–20300.
    /// </summary>
    [ProtoEnum(Name="ReqSSSourceBegin", Value=20291)]
    ReqSSSourceBegin=20291,
    [ProtoEnum(Name="ReqSSSourceBeginResult", Value=20292)]
    ReqSSSourceBeginResult=20292,
    [ProtoEnum(Name="RspSSSourceBeginResult", Value=20293)]
    RspSSSourceBeginResult=20293,
    [ProtoEnum(Name="ReqSSSourceEnd", Value=20294)]
    ReqSSSourceEnd=20294,
    [ProtoEnum(Name="ReqSSSourceEndResult", Value=20295)]
    ReqSSSourceEndResult=20295,
    [ProtoEnum(Name="RspSSSourceEndResult", Value=20296)]
    RspSSSourceEndResult=20296,
    [ProtoEnum(Name="ReqSSSourceStop", Value=20297)]
    ReqSSSourceStop=20297,
    [ProtoEnum(Name="ReqSSArmyCamp", Value=20298)]
    ReqSSArmyCamp=20298,
    [ProtoEnum(Name="ReqSSArmyCampResult", Value=20299)]
    ReqSSArmyCampResult=20299,
    [ProtoEnum(Name="RspSSArmyCampResult", Value=20300)]
    RspSSArmyCampResult=20300,
    [ProtoEnum(Name="ReqSSCampBack", Value=20301)]
    ReqSSCampBack=20301,
    [ProtoEnum(Name="RspSSCampBack", Value=20302)]
    RspSSCampBack=20302,
    [ProtoEnum(Name="ReqSSHeroPrison", Value=20303)]
    ReqSSHeroPrison=20303,
    [ProtoEnum(Name="RspSSHeroPrison", Value=20304)]
    RspSSHeroPrison=20304,
    [ProtoEnum(Name="ReqSSHeroPrisonTimeOut", Value=20305)]
    ReqSSHeroPrisonTimeOut=20305,
    [ProtoEnum(Name="ReqSSChangeHorner", Value=20306)]
    ReqSSChangeHorner=20306,
    [ProtoEnum(Name="RspSSChangeHorner", Value=20307)]
    RspSSChangeHorner=20307,
    /// <summary>
    /// ReqSSArmyAction 20308/RspSSArmyAction 20309 share a suffix with ReqArmyAction
    /// 5/RspArmyAction 6 in the first band. ReqSSDelArmy 20310 and ReqSSArmyAutoBack 20311 have no
    /// responses.
    /// </summary>
    [ProtoEnum(Name="ReqSSArmyAction", Value=20308)]
    ReqSSArmyAction=20308,
    [ProtoEnum(Name="RspSSArmyAction", Value=20309)]
    RspSSArmyAction=20309,
    [ProtoEnum(Name="ReqSSDelArmy", Value=20310)]
    ReqSSDelArmy=20310,
    [ProtoEnum(Name="ReqSSArmyAutoBack", Value=20311)]
    ReqSSArmyAutoBack=20311,
    [ProtoEnum(Name="ReqSSCreatePos", Value=20312)]
    ReqSSCreatePos=20312,
    [ProtoEnum(Name="RspSSCreatePos", Value=20313)]
    RspSSCreatePos=20313,
    [ProtoEnum(Name="ReqSSChangeCityInfo", Value=20314)]
    ReqSSChangeCityInfo=20314,
    [ProtoEnum(Name="ReqSSForceArmyArrive", Value=20315)]
    ReqSSForceArmyArrive=20315,
    [ProtoEnum(Name="RspSSForceArmyArrive", Value=20316)]
    RspSSForceArmyArrive=20316,
    [ProtoEnum(Name="ReqSSArmyBack", Value=20317)]
    ReqSSArmyBack=20317,
    [ProtoEnum(Name="RspSSArmyBack", Value=20318)]
    RspSSArmyBack=20318,
    [ProtoEnum(Name="ReqSSRadarInfoChange", Value=20319)]
    ReqSSRadarInfoChange=20319,
    [ProtoEnum(Name="ReqSSCenterHelp", Value=20320)]
    ReqSSCenterHelp=20320,
    [ProtoEnum(Name="RspSSCenterHelp", Value=20321)]
    RspSSCenterHelp=20321,
    /// <summary>
    /// From ReqNuclearAttack (20322) on, several members of this band lack the SS letters in their
    /// names, among them ReqCenterDefenceArmyBack, ReqUnionAttackArmyBack,
    /// ReqCenterAttackArmyConcer, ReqKick and ReqDelProgress. Their numbers still lie between
    /// ReqSSBegin and ReqSSEnd, so the name alone does not tell which band a member belongs to.
    /// </summary>
    [ProtoEnum(Name="ReqNuclearAttack", Value=20322)]
    ReqNuclearAttack=20322,
    [ProtoEnum(Name="ReqCenterDefenceArmyBack", Value=20323)]
    ReqCenterDefenceArmyBack=20323,
    [ProtoEnum(Name="ReqUnionAttackArmyBack", Value=20324)]
    ReqUnionAttackArmyBack=20324,
    [ProtoEnum(Name="ReqCenterAttackArmyConcer", Value=20325)]
    ReqCenterAttackArmyConcer=20325,
    [ProtoEnum(Name="ReqSSArmyArrive", Value=20326)]
    ReqSSArmyArrive=20326,
    [ProtoEnum(Name="ReqSSUnionFight", Value=20327)]
    ReqSSUnionFight=20327,
    [ProtoEnum(Name="ReqSSGetBossUserData", Value=20328)]
    ReqSSGetBossUserData=20328,
    [ProtoEnum(Name="RspSSGetBossUserData", Value=20329)]
    RspSSGetBossUserData=20329,
    [ProtoEnum(Name="ReqSSGetCenterData", Value=20330)]
    ReqSSGetCenterData=20330,
    [ProtoEnum(Name="RspSSGetCenterData", Value=20331)]
    RspSSGetCenterData=20331,
    [ProtoEnum(Name="ReqSSGetUnionAttack", Value=20332)]
    ReqSSGetUnionAttack=20332,
    [ProtoEnum(Name="RspSSGetUnionAttack", Value=20333)]
    RspSSGetUnionAttack=20333,
    [ProtoEnum(Name="ReqKick", Value=20334)]
    ReqKick=20334,
    [ProtoEnum(Name="ReqSSArmyInfoChange", Value=20335)]
    ReqSSArmyInfoChange=20335,
    [ProtoEnum(Name="ReqSSChangeCityStatus", Value=20336)]
    ReqSSChangeCityStatus=20336,
    [ProtoEnum(Name="ReqDelProgress", Value=20337)]
    ReqDelProgress=20337,
    [ProtoEnum(Name="ReqSSUpdateUnionSimpleInfo", Value=20338)]
    ReqSSUpdateUnionSimpleInfo=20338,
    [ProtoEnum(Name="ReqSSPushMessage", Value=20339)]
    ReqSSPushMessage=20339,
    [ProtoEnum(Name="ReqSSSpecialRank", Value=20340)]
    ReqSSSpecialRank=20340,
    [ProtoEnum(Name="RspSSSpecialRank", Value=20341)]
    RspSSSpecialRank=20341,
    /// <summary>
    /// RspHelpArmyBack (20342) has no request in this band. The first-band pair with a similar
    /// suffix is ReqAskHelpArmyBack 303/RspAskHelpArmyBack 304.
    /// </summary>
    [ProtoEnum(Name="RspHelpArmyBack", Value=20342)]
    RspHelpArmyBack=20342,
    [ProtoEnum(Name="ReqSSGetUnionList", Value=20343)]
    ReqSSGetUnionList=20343,
    [ProtoEnum(Name="RspSSGetUnionList", Value=20344)]
    RspSSGetUnionList=20344,
    [ProtoEnum(Name="ReqSourceArmyBack", Value=20345)]
    ReqSourceArmyBack=20345,
    [ProtoEnum(Name="ReqCenterArmyBack", Value=20346)]
    ReqCenterArmyBack=20346,
    [ProtoEnum(Name="RspCenterArmyBack", Value=20347)]
    RspCenterArmyBack=20347,
    [ProtoEnum(Name="ReqSSDelRankInfo", Value=20348)]
    ReqSSDelRankInfo=20348,
    [ProtoEnum(Name="RspSSDelRankInfo", Value=20349)]
    RspSSDelRankInfo=20349,
    [ProtoEnum(Name="ReqSSUnionStoreHistory", Value=20350)]
    ReqSSUnionStoreHistory=20350,
    [ProtoEnum(Name="RspSSUnionStoreHistory", Value=20351)]
    RspSSUnionStoreHistory=20351,
    [ProtoEnum(Name="ReqSSInsertUnionStoreHistory", Value=20352)]
    ReqSSInsertUnionStoreHistory=20352,
    [ProtoEnum(Name="ReqSSUpdateCityInfo", Value=20353)]
    ReqSSUpdateCityInfo=20353,
    [ProtoEnum(Name="ReqSSUpdateEventRankInfo", Value=20354)]
    ReqSSUpdateEventRankInfo=20354,
    [ProtoEnum(Name="RspSSUpdateEventRankInfo", Value=20355)]
    RspSSUpdateEventRankInfo=20355,
    [ProtoEnum(Name="ReqSSGetEventRankInfo", Value=20356)]
    ReqSSGetEventRankInfo=20356,
    [ProtoEnum(Name="ReqSSAddEventGift", Value=20357)]
    ReqSSAddEventGift=20357,
    [ProtoEnum(Name="RspSSAddEventGift", Value=20358)]
    RspSSAddEventGift=20358,
    [ProtoEnum(Name="ReqSSUnionUserInfoChange", Value=20359)]
    ReqSSUnionUserInfoChange=20359,
    /// <summary>
    /// ReqSSGetBuyResult 20360/20361 and ReqSSSetBuyInfo 20362/20363 pair even requests with odd
    /// responses. The first band's buy-result pair is 283/284.
    /// </summary>
    [ProtoEnum(Name="ReqSSGetBuyResult", Value=20360)]
    ReqSSGetBuyResult=20360,
    [ProtoEnum(Name="RspSSGetBuyResult", Value=20361)]
    RspSSGetBuyResult=20361,
    [ProtoEnum(Name="ReqSSSetBuyInfo", Value=20362)]
    ReqSSSetBuyInfo=20362,
    [ProtoEnum(Name="RspSSSetBuyInfo", Value=20363)]
    RspSSSetBuyInfo=20363,
    [ProtoEnum(Name="ReqSSArmyBackNow", Value=20364)]
    ReqSSArmyBackNow=20364,
    [ProtoEnum(Name="ReqSSEventRank", Value=20365)]
    ReqSSEventRank=20365,
    [ProtoEnum(Name="RspSSEventRank", Value=20366)]
    RspSSEventRank=20366,
    /// <summary>
    /// Eight consecutive requests, from ReqSSUnionDefenceEnd 20367 to ReqUnionAddScore 20374, have
    /// no response codes. The hero death-info pair at 20375/20376 follows them.
    /// </summary>
    [ProtoEnum(Name="ReqSSUnionDefenceEnd", Value=20367)]
    ReqSSUnionDefenceEnd=20367,
    [ProtoEnum(Name="ReqFightTryRelease", Value=20368)]
    ReqFightTryRelease=20368,
    [ProtoEnum(Name="ReqHeroPrisonReturn", Value=20369)]
    ReqHeroPrisonReturn=20369,
    [ProtoEnum(Name="ReqMailSysInsert", Value=20370)]
    ReqMailSysInsert=20370,
    [ProtoEnum(Name="ReqHelpArmyChange", Value=20371)]
    ReqHelpArmyChange=20371,
    [ProtoEnum(Name="ReqForceQuitUnion", Value=20372)]
    ReqForceQuitUnion=20372,
    [ProtoEnum(Name="ReqBeSendUnionMail", Value=20373)]
    ReqBeSendUnionMail=20373,
    [ProtoEnum(Name="ReqUnionAddScore", Value=20374)]
    ReqUnionAddScore=20374,
    [ProtoEnum(Name="ReqSSGetHeroDieInfo", Value=20375)]
    ReqSSGetHeroDieInfo=20375,
    [ProtoEnum(Name="RspSSGetHeroDieInfo", Value=20376)]
    RspSSGetHeroDieInfo=20376,
    [ProtoEnum(Name="ReqSSInsertHeroDieInfo", Value=20377)]
    ReqSSInsertHeroDieInfo=20377,
    [ProtoEnum(Name="ReqSSReleaseHero", Value=20378)]
    ReqSSReleaseHero=20378,
    /// <summary>
    /// User lock codes at 20379–20382 and union lock codes at 20396–20399 have the same shape: a
    /// lock request, its response, a write request and an unlock request. Each union member is
    /// exactly 17 above its user counterpart; for example, ReqSSLock 20379 + 17 = ReqSSUnionLock
    /// 20396.
    /// </summary>
    [ProtoEnum(Name="ReqSSLock", Value=20379)]
    ReqSSLock=20379,
    [ProtoEnum(Name="RspSSLock", Value=20380)]
    RspSSLock=20380,
    [ProtoEnum(Name="ReqSSWriteData", Value=20381)]
    ReqSSWriteData=20381,
    [ProtoEnum(Name="ReqSSAskUnLock", Value=20382)]
    ReqSSAskUnLock=20382,
    /// <summary>
    /// The TT codes follow the same user/union split. The user data write and get pairs are at
    /// 20383–20386 and the union data pairs at 20392–20395. The user base get pair 20387/20388 and
    /// set request 20389 are repeated for unions at 20410–20412.
    /// </summary>
    [ProtoEnum(Name="ReqSSTTWriteData", Value=20383)]
    ReqSSTTWriteData=20383,
    [ProtoEnum(Name="RspSSTTWriteData", Value=20384)]
    RspSSTTWriteData=20384,
    [ProtoEnum(Name="ReqSSTTGetData", Value=20385)]
    ReqSSTTGetData=20385,
    [ProtoEnum(Name="RspSSTTGetData", Value=20386)]
    RspSSTTGetData=20386,
    [ProtoEnum(Name="ReqSSTTGetUserBase", Value=20387)]
    ReqSSTTGetUserBase=20387,
    [ProtoEnum(Name="RspSSTTGetUserBase", Value=20388)]
    RspSSTTGetUserBase=20388,
    [ProtoEnum(Name="ReqSSTTSetUserBase", Value=20389)]
    ReqSSTTSetUserBase=20389,
    /// <summary>
    /// ReqSSAddEventReport 20390 and RspSSAddEventReport 20391 sit between the user and union TT
    /// groups.
    /// </summary>
    [ProtoEnum(Name="ReqSSAddEventReport", Value=20390)]
    ReqSSAddEventReport=20390,
    [ProtoEnum(Name="RspSSAddEventReport", Value=20391)]
    RspSSAddEventReport=20391,
    [ProtoEnum(Name="ReqSSTTWriteUnionData", Value=20392)]
    ReqSSTTWriteUnionData=20392,
    [ProtoEnum(Name="RspSSTTWriteUnionData", Value=20393)]
    RspSSTTWriteUnionData=20393,
    [ProtoEnum(Name="ReqSSTTGetUnionData", Value=20394)]
    ReqSSTTGetUnionData=20394,
    [ProtoEnum(Name="RspSSTTGetUnionData", Value=20395)]
    RspSSTTGetUnionData=20395,
    [ProtoEnum(Name="ReqSSUnionLock", Value=20396)]
    ReqSSUnionLock=20396,
    [ProtoEnum(Name="RspSSUnionLock", Value=20397)]
    RspSSUnionLock=20397,
    [ProtoEnum(Name="ReqSSWriteUnionData", Value=20398)]
    ReqSSWriteUnionData=20398,
    [ProtoEnum(Name="ReqSSAskUnionUnLock", Value=20399)]
    ReqSSAskUnionUnLock=20399,
    /// <summary>
    /// RspSSUpdateName (20400) is the reply for ReqSSUpdateName at 20107. ReqSSChangeId 20401,
    /// after it, has no response.
    /// </summary>
    [ProtoEnum(Name="RspSSUpdateName", Value=20400)]
    RspSSUpdateName=20400,
    [ProtoEnum(Name="ReqSSChangeId", Value=20401)]
    ReqSSChangeId=20401,
    /// <summary>
    /// Union gift history codes 20402–20406 are mostly requests. Insert, change and clear have no
    /// response code; only the get request at 20404 is answered, at 20405.
    /// </summary>
    [ProtoEnum(Name="ReqSSMailUnionGiftHistoryInsert", Value=20402)]
    ReqSSMailUnionGiftHistoryInsert=20402,
    [ProtoEnum(Name="ReqSSMailUnionGiftHistoryChange", Value=20403)]
    ReqSSMailUnionGiftHistoryChange=20403,
    [ProtoEnum(Name="ReqSSMailUnionGiftHistoryGet", Value=20404)]
    ReqSSMailUnionGiftHistoryGet=20404,
    [ProtoEnum(Name="RspSSMailUnionGiftHistoryGet", Value=20405)]
    RspSSMailUnionGiftHistoryGet=20405,
    [ProtoEnum(Name="ReqSSMailUnionGiftHistoryClear", Value=20406)]
    ReqSSMailUnionGiftHistoryClear=20406,
    [ProtoEnum(Name="ReqSSSetKingFlag", Value=20407)]
    ReqSSSetKingFlag=20407,
    [ProtoEnum(Name="ReqSSCreateUnionID", Value=20408)]
    ReqSSCreateUnionID=20408,
    [ProtoEnum(Name="RspSSCreateUnionID", Value=20409)]
    RspSSCreateUnionID=20409,
    [ProtoEnum(Name="ReqSSTTGetUnionBase", Value=20410)]
    ReqSSTTGetUnionBase=20410,
    [ProtoEnum(Name="RspSSTTGetUnionBase", Value=20411)]
    RspSSTTGetUnionBase=20411,
    [ProtoEnum(Name="ReqSSTTSetUnionBase", Value=20412)]
    ReqSSTTSetUnionBase=20412,
    /// <summary>
    /// In the king codes 20413–20416, ReqSSChangeKing and ReqSSKingGet have no responses, and
    /// ReqSSUnionToKing pairs at 20415/20416. None of them is related by number to ReqKing
    /// 10006/RspKing 10007 in the second band.
    /// </summary>
    [ProtoEnum(Name="ReqSSChangeKing", Value=20413)]
    ReqSSChangeKing=20413,
    [ProtoEnum(Name="ReqSSKingGet", Value=20414)]
    ReqSSKingGet=20414,
    [ProtoEnum(Name="ReqSSUnionToKing", Value=20415)]
    ReqSSUnionToKing=20415,
    [ProtoEnum(Name="RspSSUnionToKing", Value=20416)]
    RspSSUnionToKing=20416,
    [ProtoEnum(Name="ReqSSCenterFightBegin", Value=20417)]
    ReqSSCenterFightBegin=20417,
    [ProtoEnum(Name="RspSSCenterFightBegin", Value=20418)]
    RspSSCenterFightBegin=20418,
    [ProtoEnum(Name="ReqSSFixCityPos", Value=20419)]
    ReqSSFixCityPos=20419,
    [ProtoEnum(Name="ReqSSWinCenter", Value=20420)]
    ReqSSWinCenter=20420,
    /// <summary>
    /// ReqSSChangeUnionNotice 20421 and RspSSChangeUnionNotice 20422 are the highest numbers of
    /// this band, leaving 20423 through 29999 free before ReqSSEnd.
    /// </summary>
    [ProtoEnum(Name="ReqSSChangeUnionNotice", Value=20421)]
    ReqSSChangeUnionNotice=20421,
    [ProtoEnum(Name="RspSSChangeUnionNotice", Value=20422)]
    RspSSChangeUnionNotice=20422,
    /// <summary>
    /// ReqSSEnd (30000) closes the band that ReqSSBegin (20001) opened, and ReqCLBegin follows at
    /// 30001.
    /// </summary>
    [ProtoEnum(Name="ReqSSEnd", Value=30000)]
    ReqSSEnd=30000,
    [ProtoEnum(Name="ReqCLBegin", Value=30001)]
    ReqCLBegin=30001,
    /// <summary>
    /// The 30001–40000 band holds four pairs from 30002 to 30009, each even request answered at the
    /// odd number above it.
    /// </summary>
    [ProtoEnum(Name="ReqNewLogin", Value=30002)]
    ReqNewLogin=30002,
    [ProtoEnum(Name="RspNewLogin", Value=30003)]
    RspNewLogin=30003,
    [ProtoEnum(Name="ReqRegist", Value=30004)]
    ReqRegist=30004,
    [ProtoEnum(Name="RspRegist", Value=30005)]
    RspRegist=30005,
    [ProtoEnum(Name="ReqChangeAccoutInfo", Value=30006)]
    ReqChangeAccoutInfo=30006,
    [ProtoEnum(Name="RspChangeAccoutInfo", Value=30007)]
    RspChangeAccoutInfo=30007,
    [ProtoEnum(Name="ReqCheckLogin", Value=30008)]
    ReqCheckLogin=30008,
    [ProtoEnum(Name="RspCheckLogin", Value=30009)]
    RspCheckLogin=30009,
    [ProtoEnum(Name="ReqCLEnd", Value=40000)]
    ReqCLEnd=40000,
    /// <summary>
    /// The 40001–50000 band holds three search and name-check pairs at 40002–40007, again even
    /// request then odd response.
    /// </summary>
    [ProtoEnum(Name="ReqNameBegin", Value=40001)]
    ReqNameBegin=40001,
    [ProtoEnum(Name="ReqSearchUser", Value=40002)]
    ReqSearchUser=40002,
    [ProtoEnum(Name="RspSearchUser", Value=40003)]
    RspSearchUser=40003,
    [ProtoEnum(Name="ReqSearchUnion", Value=40004)]
    ReqSearchUnion=40004,
    [ProtoEnum(Name="RspSearchUnion", Value=40005)]
    RspSearchUnion=40005,
    [ProtoEnum(Name="ReqCheckName", Value=40006)]
    ReqCheckName=40006,
    [ProtoEnum(Name="RspCheckName", Value=40007)]
    RspCheckName=40007,
    [ProtoEnum(Name="ReqNameEnd", Value=50000)]
    ReqNameEnd=50000,
    /// <summary>
    /// The 50001–60000 band holds two pairs: the room-say pair at 50002/50003, whose response is
    /// spelled RspSSRommSay, and the room-get pair at 50004/50005.
    /// </summary>
    [ProtoEnum(Name="ReqSSChatBegin", Value=50001)]
    ReqSSChatBegin=50001,
    [ProtoEnum(Name="ReqSSRoomSay", Value=50002)]
    ReqSSRoomSay=50002,
    [ProtoEnum(Name="RspSSRommSay", Value=50003)]
    RspSSRommSay=50003,
    [ProtoEnum(Name="ReqSSRoomGet", Value=50004)]
    ReqSSRoomGet=50004,
    [ProtoEnum(Name="RspSSRoomGet", Value=50005)]
    RspSSRoomGet=50005,
    /// <summary>
    /// The end marker of this band is RspSSChatEnd, prefixed Rsp rather than Req, so a search for
    /// End markers by the Req prefix would miss it.
    /// </summary>
    [ProtoEnum(Name="RspSSChatEnd", Value=60000)]
    RspSSChatEnd=60000,
    /// <summary>
    /// The event band is the narrowest, running from ReqEventBegin 60001 to ReqEventEnd 60100, with
    /// two pairs at 60002–60005.
    /// </summary>
    [ProtoEnum(Name="ReqEventBegin", Value=60001)]
    ReqEventBegin=60001,
    [ProtoEnum(Name="ReqGetEventInfo", Value=60002)]
    ReqGetEventInfo=60002,
    [ProtoEnum(Name="RspGetEventInfo", Value=60003)]
    RspGetEventInfo=60003,
    [ProtoEnum(Name="ReqGetEventList", Value=60004)]
    ReqGetEventList=60004,
    [ProtoEnum(Name="RspGetEventList", Value=60005)]
    RspGetEventList=60005,
    /// <summary>
    /// ReqEventEnd (60100) is followed directly by ReqDBBegin at 80001, so no band and no member
    /// covers 60101 through 80000.
    /// </summary>
    [ProtoEnum(Name="ReqEventEnd", Value=60100)]
    ReqEventEnd=60100,
    [ProtoEnum(Name="ReqDBBegin", Value=80001)]
    ReqDBBegin=80001,
    /// <summary>
    /// ReqSSCreateUserID 80002 and RspSSCreateUserID 80003 are the only commands in the 80001–90000
    /// band.
    /// </summary>
    [ProtoEnum(Name="ReqSSCreateUserID", Value=80002)]
    ReqSSCreateUserID=80002,
    [ProtoEnum(Name="RspSSCreateUserID", Value=80003)]
    RspSSCreateUserID=80003,
    /// <summary>
    /// ReqDBEnd (90000) is the largest value in the enum. It fits easily in the int underlying type
    /// but exceeds 65535, so it cannot be held in 16 bits.
    /// </summary>
    [ProtoEnum(Name="ReqDBEnd", Value=90000)]
    ReqDBEnd=90000
  }
}
