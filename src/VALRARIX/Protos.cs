/*
 * Defines protobuf-net message contracts: an RpcResponseBatch envelope with a status code, a token
 * and a list of RpcResponse entries whose payload is a raw byte array, plus records for a player
 * (BeanUser), a reduced player view (BeanUserInfo), and small records for ids, items, teams and
 * team groups. Each property is bound to a fixed field number by its ProtoMember attribute, so
 * those numbers, not property names or declaration order, set the binary layout that both sides
 * must share. Repeated fields are read-only properties over lists created with the object, so they
 * are never null and are filled in place. Each class implements IExtensible, which keeps
 * unrecognised fields for a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stu = System;
using stc = System.Collections;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  #region Messages

  /// <summary>
  /// Outer envelope of a response: one status code and token for the whole batch, then zero or more
  /// RpcResponse entries. Each entry carries its own errorCode, so a batch-level NO_ERROR does not
  /// mean every entry succeeded.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"RpcResponseBatch")]
  public class RpcResponseBatch : pro::IExtensible {
    public RpcResponseBatch() {}
    #region Nested type: ErrorCode
    /// <summary>
    /// Named values for status codes. No property in this file has this enum as its type: erroCode
    /// and RpcResponse.errorCode are plain ints, so callers must cast, and a number outside this
    /// list still deserializes without error.
    /// </summary>
    [pro::ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode {
      [pro::ProtoEnum(Name=@"NO_ERROR", Value=0)]
      NO_ERROR = 0,
      [pro::ProtoEnum(Name=@"BANNED", Value=1)]
      BANNED = 1,
      [pro::ProtoEnum(Name=@"TWO_CLIENTS", Value=2)]
      TWO_CLIENTS = 2,
      [pro::ProtoEnum(Name=@"NETWORK", Value=3)]
      NETWORK = 3,
      [pro::ProtoEnum(Name=@"DATA_FORMAT", Value=4)]
      DATA_FORMAT = 4,
      [pro::ProtoEnum(Name=@"USER_DOES_NOT_EXIST", Value=5)]
      USER_DOES_NOT_EXIST = 5,
      [pro::ProtoEnum(Name=@"TIME_NOT_RIGHT", Value=6)]
      TIME_NOT_RIGHT = 6,
      [pro::ProtoEnum(Name=@"INVALID_RPC_TYPE", Value=7)]
      INVALID_RPC_TYPE = 7,
      [pro::ProtoEnum(Name=@"CANT_LOAD_RPC", Value=8)]
      CANT_LOAD_RPC = 8,
      [pro::ProtoEnum(Name=@"RPC_FAILED", Value=9)]
      RPC_FAILED = 9,
      [pro::ProtoEnum(Name=@"UNKNOWN", Value=10)]
      UNKNOWN = 10
    }
    #endregion
    #region Nested type: ResRpc
    /// <summary>
    /// Single-member enum that no property in this file uses; BATCH is 0, the same number as the
    /// zero default of an int field.
    /// </summary>
    [pro::ProtoContract(Name=@"ResRpc")]
    public enum ResRpc {
      [pro::ProtoEnum(Name=@"BATCH", Value=0)]
      BATCH = 0
    }
    #endregion
    /// <summary>
    /// Field 1 is marked required, so protobuf-net writes it on serialize even when it holds 0
    /// (NO_ERROR). TwosComplement is the plain varint form, so a negative value would take ten
    /// bytes on the wire.
    /// </summary>
    private int _erroCode;
    [pro::ProtoMember(1, IsRequired = true, Name=@"erroCode", DataFormat = pro::DataFormat.TwosComplement)]
    public int erroCode {
      get { return _erroCode; }
      set { _erroCode = value; }
    }
    /// <summary>
    /// Required string at field 2. The value is passed through unchanged; its format and meaning
    /// are not checked here.
    /// </summary>
    private string _token;
    [pro::ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = pro::DataFormat.Default)]
    public string token {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// Field 3 is repeated, with each RpcResponse written as its own length-delimited entry under
    /// tag 3. The property has no setter, so deserialization appends to this list. Reusing an
    /// instance for a second read keeps the old entries unless the list is cleared first.
    /// </summary>
    private readonly stcg::List<RpcResponse> _responseList = new stcg::List<RpcResponse>();
    [pro::ProtoMember(3, Name=@"responseList", DataFormat = pro::DataFormat.Default)]
    public stcg::List<RpcResponse> responseList {
      get { return _responseList; }
    }
    /// <summary>
    /// Optional field 4. Because the DefaultValue attribute matches the type default, a false value
    /// is skipped when writing, and a reader that sees no field 4 keeps false.
    /// </summary>
    private bool _maintenance = default(bool);
    [pro::ProtoMember(4, IsRequired = false, Name=@"maintenance", DataFormat = pro::DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool maintenance {
      get { return _maintenance; }
      set { _maintenance = value; }
    }
    /// <summary>
    /// Optional field 5, skipped on write when it equals 0, so a reader cannot tell an explicit 0
    /// from an absent field. No unit or epoch is set here; the value is whatever number the sender
    /// put in.
    /// </summary>
    private long _maintenanceTime = default(long);
    [pro::ProtoMember(5, IsRequired = false, Name=@"maintenanceTime", DataFormat = pro::DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long maintenanceTime {
      get { return _maintenanceTime; }
      set { _maintenanceTime = value; }
    }
    /// <summary>
    /// Storage for fields whose numbers this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private pro::IExtension extensionObject;
	  /// <summary>
	  /// Explicit IExtensible implementation, reachable only through the interface. It delegates to
	  /// Extensible.GetExtensionObject, which creates the storage in the ref field on first demand,
	  /// so unknown fields read from a newer sender are written back out instead of being dropped.
	  /// </summary>
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry of a batch: an int status plus an optional opaque payload. This class does not
  /// decode the payload, so its message type must be agreed elsewhere.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"RpcResponse")]
  public class RpcResponse : pro::IExtensible {
    public RpcResponse() {}
    /// <summary>
    /// Required, so a 0 status is still written. Like the batch code, it is a plain int and is not
    /// checked against ErrorCode.
    /// </summary>
    private int _errorCode;
    [pro::ProtoMember(1, IsRequired = true, Name=@"errorCode", DataFormat = pro::DataFormat.TwosComplement)]
    public int errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    /// <summary>
    /// Optional bytes at field 2, with a default of null. A null array is left off the wire, and
    /// after a read it stays null when the field was absent, so consumers must check for null
    /// before decoding.
    /// </summary>
    private byte[] _data;
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    [pro::ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = pro::DataFormat.Default)]
    public byte[] data {
      get { return _data; }
      set { _data = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a string id with an int networkId. Both fields are required, so a zero networkId is
  /// still written.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanUid")]
  public class BeanUid : pro::IExtensible {
    public BeanUid() {}
    private string _id;
    [pro::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pro::DataFormat.Default)]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Plain varint int at field 2. No range is enforced, and negative values are accepted and cost
    /// ten bytes each.
    /// </summary>
    private int _networkId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"networkId", DataFormat = pro::DataFormat.TwosComplement)]
    public int networkId {
      get { return _networkId; }
      set { _networkId = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Inventory entry: an id and a count. Both are raw ints, so the id need not match any Id enum
  /// member.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanItem")]
  public class BeanItem : pro::IExtensible {
    public BeanItem() {}
    #region Nested type: Id
    /// <summary>
    /// Known item id values. The numbering has gaps (1, 2, 6, 18, 19, 30), so the enum cannot be
    /// used as an array index. Any other int stored in id round-trips unchanged but has no name
    /// here.
    /// </summary>
    [pro::ProtoContract(Name=@"Id")]
    public enum Id {
      [pro::ProtoEnum(Name=@"STAMINA", Value=1)]
      STAMINA = 1,
      [pro::ProtoEnum(Name=@"GOLD", Value=2)]
      GOLD = 2,
      [pro::ProtoEnum(Name=@"EXPEDTION_KEY", Value=6)]
      EXPEDTION_KEY = 6,
      [pro::ProtoEnum(Name=@"TOWER_COIN", Value=18)]
      TOWER_COIN = 18,
      [pro::ProtoEnum(Name=@"GEMS", Value=19)]
      GEMS = 19,
      [pro::ProtoEnum(Name=@"DUNGEON_KEY", Value=30)]
      DUNGEON_KEY = 30
    }
    #endregion
    /// <summary>
    /// Required item id at field 1, typed int rather than Id, so casting to Id is the caller's job.
    /// </summary>
    private int _id;
    [pro::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pro::DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Required count at field 2. A signed int, so the wire format accepts negative counts as well
    /// as zero.
    /// </summary>
    private int _number;
    [pro::ProtoMember(2, IsRequired = true, Name=@"number", DataFormat = pro::DataFormat.TwosComplement)]
    public int number {
      get { return _number; }
      set { _number = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Links a team-use value to a team-save value, both stored as raw ints at fields 1 and 2.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanTeamGroup")]
  public class BeanTeamGroup : pro::IExtensible {
    public BeanTeamGroup() {}
    
    #region Nested type: TeamTypeUse
    /// <summary>
    /// Named values starting at 1, so the default 0 of an unset int field matches no member.
    /// </summary>
    [pro::ProtoContract(Name=@"TeamTypeUse")]
    public enum TeamTypeUse {
      
      [pro::ProtoEnum(Name=@"pve", Value=1)]
      pve = 1,
      
      [pro::ProtoEnum(Name=@"pvp", Value=2)]
      pvp = 2,
      
      [pro::ProtoEnum(Name=@"dungeon", Value=3)]
      dungeon = 3,
      
      [pro::ProtoEnum(Name=@"expedition", Value=4)]
      expedition = 4,
      
      [pro::ProtoEnum(Name=@"tower", Value=5)]
      tower = 5
    }
    
    #endregion
    /// <summary>
    /// Required int at field 1. It is not typed as TeamTypeUse, so numbers outside 1 to 5 are kept
    /// as they are.
    /// </summary>
    private int _teamUse;
    [pro::ProtoMember(1, IsRequired = true, Name=@"teamUse", DataFormat = pro::DataFormat.TwosComplement)]
    public int teamUse {
      get { return _teamUse; }
      set { _teamUse = value; }
    }
    /// <summary>
    /// Required int at field 2, written even when 0. Nothing here restricts it to the
    /// BeanTeam.TeamTypeSave values.
    /// </summary>
    private int _teamSave;
    [pro::ProtoMember(2, IsRequired = true, Name=@"teamSave", DataFormat = pro::DataFormat.TwosComplement)]
    public int teamSave {
      get { return _teamSave; }
      set { _teamSave = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A team record: a type, a leader id, a spirit id and an ordered list of int ids under monsters.
  /// The list order is kept on the wire.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanTeam")]
  public class BeanTeam : pro::IExtensible {
    public BeanTeam() {}
    
    #region Nested type: TeamTypeSave
    /// <summary>
    /// Values 1 to 3. As with TeamTypeUse, 0 is not a member, so an unset teamType reads as no
    /// named slot.
    /// </summary>
    [pro::ProtoContract(Name=@"TeamTypeSave")]
    public enum TeamTypeSave {
      
      [pro::ProtoEnum(Name=@"team1", Value=1)]
      team1 = 1,
      
      [pro::ProtoEnum(Name=@"team2", Value=2)]
      team2 = 2,
      
      [pro::ProtoEnum(Name=@"team3", Value=3)]
      team3 = 3
    }
    
    #endregion
    /// <summary>
    /// Required at field 1 as a plain int; it is not cast to TeamTypeSave during serialization.
    /// </summary>
    private int _teamType;
    [pro::ProtoMember(1, IsRequired = true, Name=@"teamType", DataFormat = pro::DataFormat.TwosComplement)]
    public int teamType {
      get { return _teamType; }
      set { _teamType = value; }
    }
    private int _leaderId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"leaderId", DataFormat = pro::DataFormat.TwosComplement)]
    public int leaderId {
      get { return _leaderId; }
      set { _leaderId = value; }
    }
    private int _spiritId;
    [pro::ProtoMember(3, IsRequired = true, Name=@"spiritId", DataFormat = pro::DataFormat.TwosComplement)]
    public int spiritId {
      get { return _spiritId; }
      set { _spiritId = value; }
    }
    /// <summary>
    /// Repeated int at field 4, written unpacked, so each element gets its own tag and varint. List
    /// order and duplicate ids are preserved exactly.
    /// </summary>
    private readonly stcg::List<int> _monsters = new stcg::List<int>();
    [pro::ProtoMember(4, Name=@"monsters", DataFormat = pro::DataFormat.TwosComplement)]
    public stcg::List<int> monsters {
      get { return _monsters; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Full player record with 53 numbered fields. The scalar, string and nested-message fields are
  /// all required, so each one is written even at its default. The list fields are optional and
  /// simply empty when absent. Adding a field safely means taking an unused number above 53 and
  /// never reusing or renumbering an existing one.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanUser")]
  public class BeanUser : pro::IExtensible {
    public BeanUser() {}
    /// <summary>
    /// Required string at field 1. It is stored as given; no format is checked here.
    /// </summary>
    private string _uid;
    [pro::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pro::DataFormat.Default)]
    public string uid {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _playerName;
    [pro::ProtoMember(2, IsRequired = true, Name=@"playerName", DataFormat = pro::DataFormat.Default)]
    public string playerName {
      get { return _playerName; }
      set { _playerName = value; }
    }
    /// <summary>
    /// ulong varint at field 3. This file sets no epoch or unit; the value is copied as sent. The
    /// same holds for lastShopMonsterTime, createdTime and monthlyCardTime.
    /// </summary>
    private ulong _logInTime;
    [pro::ProtoMember(3, IsRequired = true, Name=@"logInTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong logInTime {
      get { return _logInTime; }
      set { _logInTime = value; }
    }
    private int _version;
    [pro::ProtoMember(4, IsRequired = true, Name=@"version", DataFormat = pro::DataFormat.TwosComplement)]
    public int version {
      get { return _version; }
      set { _version = value; }
    }
    private int _gold;
    [pro::ProtoMember(5, IsRequired = true, Name=@"gold", DataFormat = pro::DataFormat.TwosComplement)]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _xp;
    [pro::ProtoMember(6, IsRequired = true, Name=@"xp", DataFormat = pro::DataFormat.TwosComplement)]
    public int xp {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _level;
    [pro::ProtoMember(7, IsRequired = true, Name=@"level", DataFormat = pro::DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _gems;
    [pro::ProtoMember(8, IsRequired = true, Name=@"gems", DataFormat = pro::DataFormat.TwosComplement)]
    public int gems {
      get { return _gems; }
      set { _gems = value; }
    }
    /// <summary>
    /// Repeated BeanMonster messages at field 9. Like every list here, it is owned by this object
    /// and appended to during deserialization rather than replaced.
    /// </summary>
    private readonly stcg::List<BeanMonster> _monsters = new stcg::List<BeanMonster>();
    [pro::ProtoMember(9, Name=@"monsters", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMonster> monsters {
      get { return _monsters; }
    }
    private readonly stcg::List<BeanTeam> _battleTeam = new stcg::List<BeanTeam>();
    [pro::ProtoMember(10, Name=@"battleTeam", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanTeam> battleTeam {
      get { return _battleTeam; }
    }
    private readonly stcg::List<BeanItem> _inventoryItems = new stcg::List<BeanItem>();
    [pro::ProtoMember(11, Name=@"inventoryItems", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanItem> inventoryItems {
      get { return _inventoryItems; }
    }
    private readonly stcg::List<BeanEnergy> _energy = new stcg::List<BeanEnergy>();
    [pro::ProtoMember(12, Name=@"energy", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanEnergy> energy {
      get { return _energy; }
    }
    private readonly stcg::List<int> _unlockTrees = new stcg::List<int>();
    [pro::ProtoMember(13, Name=@"unlockTrees", DataFormat = pro::DataFormat.TwosComplement)]
    public stcg::List<int> unlockTrees {
      get { return _unlockTrees; }
    }
    /// <summary>
    /// Required nested message at field 14. Unlike the list fields, this reference starts null and
    /// is never created by the constructor, so a new BeanUser must be given a tree (and
    /// specialShop, mapInfos, mailBox, social and dynamicServerData) before code reads from them.
    /// </summary>
    private BeanTree _tree;
    [pro::ProtoMember(14, IsRequired = true, Name=@"tree", DataFormat = pro::DataFormat.Default)]
    public BeanTree tree {
      get { return _tree; }
      set { _tree = value; }
    }
    private BeanSpecialShop _specialShop;
    [pro::ProtoMember(15, IsRequired = true, Name=@"specialShop", DataFormat = pro::DataFormat.Default)]
    public BeanSpecialShop specialShop {
      get { return _specialShop; }
      set { _specialShop = value; }
    }
    private readonly stcg::List<BeanJewel> _jewels = new stcg::List<BeanJewel>();
    [pro::ProtoMember(16, Name=@"jewels", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanJewel> jewels {
      get { return _jewels; }
    }
    private readonly stcg::List<BeanBuffer> _buffers = new stcg::List<BeanBuffer>();
    [pro::ProtoMember(17, Name=@"buffers", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanBuffer> buffers {
      get { return _buffers; }
    }
    private readonly stcg::List<BeanQuest> _quest = new stcg::List<BeanQuest>();
    [pro::ProtoMember(18, Name=@"quest", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanQuest> quest {
      get { return _quest; }
    }
    private readonly stcg::List<BeanQuest> _dailyQuest = new stcg::List<BeanQuest>();
    [pro::ProtoMember(19, Name=@"dailyQuest", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanQuest> dailyQuest {
      get { return _dailyQuest; }
    }
    private readonly stcg::List<BeanQuestData> _questData = new stcg::List<BeanQuestData>();
    [pro::ProtoMember(20, Name=@"questData", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanQuestData> questData {
      get { return _questData; }
    }
    /// <summary>
    /// Repeated unpacked ints at field 21, each element tagged on its own; duplicates are kept.
    /// </summary>
    private readonly stcg::List<int> _achivements = new stcg::List<int>();
    [pro::ProtoMember(21, Name=@"achivements", DataFormat = pro::DataFormat.TwosComplement)]
    public stcg::List<int> achivements {
      get { return _achivements; }
    }
    private BeanMapInfo _mapInfos;
    [pro::ProtoMember(22, IsRequired = true, Name=@"mapInfos", DataFormat = pro::DataFormat.Default)]
    public BeanMapInfo mapInfos {
      get { return _mapInfos; }
      set { _mapInfos = value; }
    }
    private readonly stcg::List<BeanSpirit> _spirits = new stcg::List<BeanSpirit>();
    [pro::ProtoMember(23, Name=@"spirits", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanSpirit> spirits {
      get { return _spirits; }
    }
    private int _resetOpponentCount;
    [pro::ProtoMember(24, IsRequired = true, Name=@"resetOpponentCount", DataFormat = pro::DataFormat.TwosComplement)]
    public int resetOpponentCount {
      get { return _resetOpponentCount; }
      set { _resetOpponentCount = value; }
    }
    private int _pvpEnergyResetCount;
    [pro::ProtoMember(25, IsRequired = true, Name=@"pvpEnergyResetCount", DataFormat = pro::DataFormat.TwosComplement)]
    public int pvpEnergyResetCount {
      get { return _pvpEnergyResetCount; }
      set { _pvpEnergyResetCount = value; }
    }
    private readonly stcg::List<BeanDungeon> _dungeons = new stcg::List<BeanDungeon>();
    [pro::ProtoMember(26, Name=@"dungeons", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanDungeon> dungeons {
      get { return _dungeons; }
    }
    private readonly stcg::List<BeanExpedition> _expedition = new stcg::List<BeanExpedition>();
    [pro::ProtoMember(27, Name=@"expedition", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanExpedition> expedition {
      get { return _expedition; }
    }
    private readonly stcg::List<BeanTower> _tower = new stcg::List<BeanTower>();
    [pro::ProtoMember(28, Name=@"tower", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanTower> tower {
      get { return _tower; }
    }
    private BeanMailBox _mailBox;
    [pro::ProtoMember(29, IsRequired = true, Name=@"mailBox", DataFormat = pro::DataFormat.Default)]
    public BeanMailBox mailBox {
      get { return _mailBox; }
      set { _mailBox = value; }
    }
    /// <summary>
    /// Repeated ints at field 30. Nothing in this file relates these numbers to BeanUid.networkId,
    /// so any link between them is up to callers.
    /// </summary>
    private readonly stcg::List<int> _linkedNetworks = new stcg::List<int>();
    [pro::ProtoMember(30, Name=@"linkedNetworks", DataFormat = pro::DataFormat.TwosComplement)]
    public stcg::List<int> linkedNetworks {
      get { return _linkedNetworks; }
    }
    private int _pvpWeeklyWin;
    [pro::ProtoMember(31, IsRequired = true, Name=@"pvpWeeklyWin", DataFormat = pro::DataFormat.TwosComplement)]
    public int pvpWeeklyWin {
      get { return _pvpWeeklyWin; }
      set { _pvpWeeklyWin = value; }
    }
    private int _pvpWeeklyLose;
    [pro::ProtoMember(32, IsRequired = true, Name=@"pvpWeeklyLose", DataFormat = pro::DataFormat.TwosComplement)]
    public int pvpWeeklyLose {
      get { return _pvpWeeklyLose; }
      set { _pvpWeeklyLose = value; }
    }
    private int _pvpWeeklyWinStreak;
    [pro::ProtoMember(33, IsRequired = true, Name=@"pvpWeeklyWinStreak", DataFormat = pro::DataFormat.TwosComplement)]
    public int pvpWeeklyWinStreak {
      get { return _pvpWeeklyWinStreak; }
      set { _pvpWeeklyWinStreak = value; }
    }
    private int _pvpScore;
    [pro::ProtoMember(34, IsRequired = true, Name=@"pvpScore", DataFormat = pro::DataFormat.TwosComplement)]
    public int pvpScore {
      get { return _pvpScore; }
      set { _pvpScore = value; }
    }
    private int _pvpBestTier;
    [pro::ProtoMember(35, IsRequired = true, Name=@"pvpBestTier", DataFormat = pro::DataFormat.TwosComplement)]
    public int pvpBestTier {
      get { return _pvpBestTier; }
      set { _pvpBestTier = value; }
    }
    private int _tutorialStep;
    [pro::ProtoMember(36, IsRequired = true, Name=@"tutorialStep", DataFormat = pro::DataFormat.TwosComplement)]
    public int tutorialStep {
      get { return _tutorialStep; }
      set { _tutorialStep = value; }
    }
    private int _miniTutorialStep;
    [pro::ProtoMember(37, IsRequired = true, Name=@"miniTutorialStep", DataFormat = pro::DataFormat.TwosComplement)]
    public int miniTutorialStep {
      get { return _miniTutorialStep; }
      set { _miniTutorialStep = value; }
    }
    private BeanSocial _social;
    [pro::ProtoMember(38, IsRequired = true, Name=@"social", DataFormat = pro::DataFormat.Default)]
    public BeanSocial social {
      get { return _social; }
      set { _social = value; }
    }
    private readonly stcg::List<BeanTeamGroup> _battleTeamGroup = new stcg::List<BeanTeamGroup>();
    [pro::ProtoMember(39, Name=@"battleTeamGroup", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanTeamGroup> battleTeamGroup {
      get { return _battleTeamGroup; }
    }
    private readonly stcg::List<int> _monsterMaxlevel = new stcg::List<int>();
    [pro::ProtoMember(40, Name=@"monsterMaxlevel", DataFormat = pro::DataFormat.TwosComplement)]
    public stcg::List<int> monsterMaxlevel {
      get { return _monsterMaxlevel; }
    }
    private int _monthlyLoginTimes;
    [pro::ProtoMember(41, IsRequired = true, Name=@"monthlyLoginTimes", DataFormat = pro::DataFormat.TwosComplement)]
    public int monthlyLoginTimes {
      get { return _monthlyLoginTimes; }
      set { _monthlyLoginTimes = value; }
    }
    /// <summary>
    /// Required bool at field 42. It is always written, so a reader can tell false from an absent
    /// field, unlike the optional maintenance flag on the batch.
    /// </summary>
    private bool _firstTimeDailyLogin;
    [pro::ProtoMember(42, IsRequired = true, Name=@"firstTimeDailyLogin", DataFormat = pro::DataFormat.Default)]
    public bool firstTimeDailyLogin {
      get { return _firstTimeDailyLogin; }
      set { _firstTimeDailyLogin = value; }
    }
    private ulong _lastShopMonsterTime;
    [pro::ProtoMember(43, IsRequired = true, Name=@"lastShopMonsterTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong lastShopMonsterTime {
      get { return _lastShopMonsterTime; }
      set { _lastShopMonsterTime = value; }
    }
    private BeanDynamicServerData _dynamicServerData;
    [pro::ProtoMember(44, IsRequired = true, Name=@"dynamicServerData", DataFormat = pro::DataFormat.Default)]
    public BeanDynamicServerData dynamicServerData {
      get { return _dynamicServerData; }
      set { _dynamicServerData = value; }
    }
    /// <summary>
    /// Repeated strings at field 45. The list can hold duplicates and empty strings, and it is not
    /// checked against purchasedList at field 50.
    /// </summary>
    private readonly stcg::List<string> _boughtBundles = new stcg::List<string>();
    [pro::ProtoMember(45, Name=@"boughtBundles", DataFormat = pro::DataFormat.Default)]
    public stcg::List<string> boughtBundles {
      get { return _boughtBundles; }
    }
    private string _deviceId;
    [pro::ProtoMember(46, IsRequired = true, Name=@"deviceId", DataFormat = pro::DataFormat.Default)]
    public string deviceId {
      get { return _deviceId; }
      set { _deviceId = value; }
    }
    private int _sessionNo;
    [pro::ProtoMember(47, IsRequired = true, Name=@"sessionNo", DataFormat = pro::DataFormat.TwosComplement)]
    public int sessionNo {
      get { return _sessionNo; }
      set { _sessionNo = value; }
    }
    private int _totalBoughtGems;
    [pro::ProtoMember(48, IsRequired = true, Name=@"totalBoughtGems", DataFormat = pro::DataFormat.TwosComplement)]
    public int totalBoughtGems {
      get { return _totalBoughtGems; }
      set { _totalBoughtGems = value; }
    }
    private ulong _createdTime;
    [pro::ProtoMember(49, IsRequired = true, Name=@"createdTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong createdTime {
      get { return _createdTime; }
      set { _createdTime = value; }
    }
    private readonly stcg::List<string> _purchasedList = new stcg::List<string>();
    [pro::ProtoMember(50, Name=@"purchasedList", DataFormat = pro::DataFormat.Default)]
    public stcg::List<string> purchasedList {
      get { return _purchasedList; }
    }
    private ulong _monthlyCardTime;
    [pro::ProtoMember(51, IsRequired = true, Name=@"monthlyCardTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong monthlyCardTime {
      get { return _monthlyCardTime; }
      set { _monthlyCardTime = value; }
    }
    private readonly stcg::List<BeanMapStar> _mapStars = new stcg::List<BeanMapStar>();
    [pro::ProtoMember(52, Name=@"mapStars", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMapStar> mapStars {
      get { return _mapStars; }
    }
    private int _honor;
    [pro::ProtoMember(53, IsRequired = true, Name=@"honor", DataFormat = pro::DataFormat.TwosComplement)]
    public int honor {
      get { return _honor; }
      set { _honor = value; }
    }
    /// <summary>
    /// Keeps unknown fields, so a BeanUser read from a sender with extra field numbers keeps them
    /// when written back.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reduced player view that reuses BeanUser's element types but its own field numbers: monsters
  /// is 2 here against 9 in BeanUser. The two messages are therefore not wire-compatible, and one
  /// cannot be read as the other.
  /// </summary>
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanUserInfo")]
  public class BeanUserInfo : pro::IExtensible {
    public BeanUserInfo() {}
    private string _uid;
    [pro::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pro::DataFormat.Default)]
    public string uid {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Repeated BeanMonster at field 2. It is filled in place on read and never null, so an absent
    /// field gives an empty list.
    /// </summary>
    private readonly stcg::List<BeanMonster> _monsters = new stcg::List<BeanMonster>();
    [pro::ProtoMember(2, Name=@"monsters", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanMonster> monsters {
      get { return _monsters; }
    }
    private readonly stcg::List<BeanTeam> _battleTeam = new stcg::List<BeanTeam>();
    [pro::ProtoMember(3, Name=@"battleTeam", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanTeam> battleTeam {
      get { return _battleTeam; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion
  
}

#endregion Designer generated code
