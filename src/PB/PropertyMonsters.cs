/*
 * Defines protobuf-net message contracts for tabular game data: monster definitions, monster
 * attribute ranges per tier, jewels, special moves, and missions built from waves of enemies.
 * Every class stores each value in a private field behind a plain property, and a ProtoMember tag
 * number binds that property to its protobuf field. Only the three mission classes nest: a
 * PropertyMission holds PropertyWave items, and each wave holds PropertyWaveEnemy items. Each
 * class also implements IExtensible, so fields it does not declare survive a read-and-write round
 * trip. No member has logic beyond get and set, so all checks on the values are left to callers.
 */
namespace PB
{
  using global::System;
  using scg = global::System.Collections.Generic;
  /// <summary>
  /// Monster definition record with tags 1 to 16. In protobuf-net the tag number is what goes on
  /// the wire, not the C# name or the Name string. A property can therefore be renamed without
  /// breaking stored data, but changing a tag or its DataFormat breaks it.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PropertyMonsters")]
  [global::System.Serializable]
  public class PropertyMonsters : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Numeric and bool fields start at zero or false. The string fields below have no initializer,
    /// so they stay null until a setter or the deserializer assigns them.
    /// </summary>
    private int _id = default(int);
    private string _duty;
    private string _passiveMode;
    private float _frontAdjust = default(float);
    private float _sizeExpand = default(float);
    private float _height = default(float);
    /// <summary>
    /// The attack and aura values are plain ints. Nothing in this class links them to
    /// PropertySpecials ids or any other table; any such lookup happens in callers.
    /// </summary>
    private int _normalAttack = default(int);
    private int _skillAttack = default(int);
    private int _specialAttack = default(int);
    private int _passiveAttack = default(int);
    private int _aura = default(int);
    private int _skillEx1 = default(int);
    private bool _inGame = default(bool);
    private string _asset;
    private string _icon;
    private string _type;
    /// <summary>
    /// Storage for unknown fields, filled lazily through GetExtensionObject at the end of the
    /// class. It stays null until protobuf-net needs to keep data under a tag that this class does
    /// not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public PropertyMonsters() {}
    
    /// <summary>
    /// IsRequired = true makes protobuf-net write this field even when it holds the default 0.
    /// TwosComplement writes a plain varint. Worked example: id = 300 becomes key byte 0x08 ((1
    /// &lt;&lt; 3) | 0), then 0xAC 0x02. A negative id such as -1 takes ten bytes, because it is
    /// not zigzag-encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Strings use the length-delimited wire type. For example, duty = "ab" is written as key 0x12
    /// ((2 &lt;&lt; 3) | 2), length byte 0x02, then the two UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"duty", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string duty
    {
      get { return _duty; }
      set { _duty = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"passiveMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string passiveMode
    {
      get { return _passiveMode; }
      set { _passiveMode = value; }
    }
    /// <summary>
    /// FixedSize on a float means protobuf wire type 5, four little-endian bytes. For tag 4 the key
    /// byte is (4 &lt;&lt; 3) | 5 = 0x25, so every frontAdjust costs five bytes on the wire,
    /// whatever its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"frontAdjust", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float frontAdjust
    {
      get { return _frontAdjust; }
      set { _frontAdjust = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"sizeExpand", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float sizeExpand
    {
      get { return _sizeExpand; }
      set { _sizeExpand = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float height
    {
      get { return _height; }
      set { _height = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"normalAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int normalAttack
    {
      get { return _normalAttack; }
      set { _normalAttack = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"skillAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillAttack
    {
      get { return _skillAttack; }
      set { _skillAttack = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"specialAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int specialAttack
    {
      get { return _specialAttack; }
      set { _specialAttack = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"passiveAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int passiveAttack
    {
      get { return _passiveAttack; }
      set { _passiveAttack = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"aura", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aura
    {
      get { return _aura; }
      set { _aura = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"skillEx1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillEx1
    {
      get { return _skillEx1; }
      set { _skillEx1 = value; }
    }
    /// <summary>
    /// A bool is written as a varint 0 or 1. Because the field is required, false is still written
    /// as key 0x68 followed by 0x00, rather than being left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"inGame", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool inGame
    {
      get { return _inGame; }
      set { _inGame = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"asset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string asset
    {
      get { return _asset; }
      set { _asset = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Tags 1 to 15 fit a one-byte key, but tag 16 does not. Its key is (16 &lt;&lt; 3) | 2 = 130,
    /// which encodes as the two bytes 0x82 0x01. The string-typed type here is different from the
    /// int type field in PropertyJewel.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    #region IExtensible
    /// <summary>
    /// Explicit interface implementation, so it can only be reached through an IExtensible
    /// reference. Extensible.GetExtensionObject reads extensionObject by ref. When createIfMissing
    /// is true and the field is null, it creates the extension and stores it back into the field.
    /// When createIfMissing is false, it returns whatever is there, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
  /// <summary>
  /// Stat ranges for a monster, keyed by id and tier. Each stat has a Base value (tags 3 to 8) and
  /// a Max value (tags 9 to 14), listed in the same order: hp, atk, def, crit chance, crit damage
  /// multiple, dodge. The class does not enforce any link between id and PropertyMonsters.id, or
  /// any uniqueness of the id and tier pair.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PropertyMonsterAttribute")]
  [global::System.Serializable]
  public class PropertyMonsterAttribute : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    private int _tier = default(int);
    /// <summary>
    /// All twelve stat values are floats with FixedSize encoding, so each costs a one-byte key plus
    /// four bytes on the wire. Nothing here checks that a Base value is less than or equal to its
    /// Max value.
    /// </summary>
    private float _hpBase = default(float);
    private float _atkBase = default(float);
    private float _defBase = default(float);
    private float _critchanceBase = default(float);
    private float _critDmgMultipleBase = default(float);
    private float _dodgeBase = default(float);
    private float _hpMax = default(float);
    private float _atkMax = default(float);
    private float _defMax = default(float);
    private float _crichanceMax = default(float);
    private float _critDmgMultipleMax = default(float);
    private float _dodgeMax = default(float);
    private global::ProtoBuf.IExtension extensionObject;
    public PropertyMonsterAttribute() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// tier is a plain varint int with no range check. A tier of 0 is still written, because the
    /// field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tier
    {
      get { return _tier; }
      set { _tier = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hpBase", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float hpBase
    {
      get { return _hpBase; }
      set { _hpBase = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"atkBase", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float atkBase
    {
      get { return _atkBase; }
      set { _atkBase = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"defBase", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float defBase
    {
      get { return _defBase; }
      set { _defBase = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"critchanceBase", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float critchanceBase
    {
      get { return _critchanceBase; }
      set { _critchanceBase = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"critDmgMultipleBase", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float critDmgMultipleBase
    {
      get { return _critDmgMultipleBase; }
      set { _critDmgMultipleBase = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"dodgeBase", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float dodgeBase
    {
      get { return _dodgeBase; }
      set { _dodgeBase = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"hpMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float hpMax
    {
      get { return _hpMax; }
      set { _hpMax = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"atkMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float atkMax
    {
      get { return _atkMax; }
      set { _atkMax = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"defMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float defMax
    {
      get { return _defMax; }
      set { _defMax = value; }
    }
    /// <summary>
    /// This property pairs with critchanceBase at tag 6, although the spelling differs. Data binds
    /// by tag 12, so code that reads the value must use the property name exactly as written here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"crichanceMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float crichanceMax
    {
      get { return _crichanceMax; }
      set { _crichanceMax = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"critDmgMultipleMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float critDmgMultipleMax
    {
      get { return _critDmgMultipleMax; }
      set { _critDmgMultipleMax = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"dodgeMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float dodgeMax
    {
      get { return _dodgeMax; }
      set { _dodgeMax = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
  /// <summary>
  /// Jewel stat record: id, type and star are ints, followed by bonus stats. Every field is
  /// required, so a serialized jewel always carries all eight tags, even when most stats are zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PropertyJewel")]
  [global::System.Serializable]
  public class PropertyJewel : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    private int _type = default(int);
    private int _star = default(int);
    private int _attack = default(int);
    private float _criticalHit = default(float);
    private float _criticalRate = default(float);
    private float _defense = default(float);
    private float _hp = default(float);
    private global::ProtoBuf.IExtension extensionObject;
    public PropertyJewel() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// attack is an int written as a varint, while criticalHit, criticalRate, defense and hp are
    /// 32-bit floats. Changing attack to float would change its wire type from 0 to 5 and make
    /// older data unreadable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack; }
      set { _attack = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"criticalHit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float criticalHit
    {
      get { return _criticalHit; }
      set { _criticalHit = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"criticalRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float criticalRate
    {
      get { return _criticalRate; }
      set { _criticalRate = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float defense
    {
      get { return _defense; }
      set { _defense = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }
  
  /// <summary>
  /// Definition of a special move, with 43 required tags. It covers the combo strings, trap
  /// settings, damage, heal and suck rates, targeting, attack repetition, animation and effect
  /// assets, bullet settings, timing values, and up to three status-change slots. Strings stay null
  /// until set. Tag numbers run straight from 1 to 43 in field order, and tags 16 and above need
  /// two-byte keys.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PropertySpecials")]
  [global::System.Serializable]
  public class PropertySpecials : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    private string _name;
    private bool _showHint = default(bool);
    private string _combo;
    private string _comboImprove;
    private string _type;
    /// <summary>
    /// trapSpeed and trapLiftTime are floats, while trapAsset between them is a string. Tags 7, 8
    /// and 9 therefore mix wire types 5, 2 and 5.
    /// </summary>
    private float _trapSpeed = default(float);
    private string _trapAsset;
    private float _trapLiftTime = default(float);
    private string _dmgType;
    /// <summary>
    /// heal, suck and dmgRate are stored as raw floats. The class applies no scale or clamp, so any
    /// value, including a negative one, round-trips unchanged.
    /// </summary>
    private float _heal = default(float);
    private float _suck = default(float);
    private float _dmgRate = default(float);
    private bool _isTransmit = default(bool);
    private string _target;
    private int _attackTimes = default(int);
    /// <summary>
    /// attackTimes (tag 16) is an int, but attackTimesTotal (tag 17) is a string. Any parsing of
    /// attackTimesTotal into numbers is left to callers.
    /// </summary>
    private string _attackTimesTotal;
    private float _attackTimeSpace = default(float);
    private float _range = default(float);
    private string _anim;
    private float _animSpeed = default(float);
    private string _startEffect;
    private string _effect;
    /// <summary>
    /// effectTime and effectTime2 are strings, unlike the float time fields further down. This
    /// class does not parse or validate their contents.
    /// </summary>
    private string _effectTime;
    private string _effect2;
    private string _effectTime2;
    private string _bulletAsset;
    private float _bulletSpeed = default(float);
    private float _applyTime = default(float);
    private string _hitEffect;
    private float _shakeTime = default(float);
    /// <summary>
    /// bulletSoftDead, endTime and blackTime are all FixedSize floats at tags 32 to 34. Each
    /// encodes as a two-byte key plus four data bytes.
    /// </summary>
    private float _bulletSoftDead = default(float);
    private float _endTime = default(float);
    private float _blackTime = default(float);
    /// <summary>
    /// First of three status slots with the same shape: a change string, a duration float and an
    /// impact string. Slot 1 uses tags 35 to 37, slot 2 uses tags 38 to 40, and slot 3 uses tags 41
    /// to 43. Adding a fourth slot means new tags from 44 upward; existing tags must not be reused.
    /// </summary>
    private string _statusChange;
    private float _statusDuration = default(float);
    private string _statusImpact;
    private string _statusChange2;
    private float _statusDuration2 = default(float);
    private string _statusImpact2;
    private string _statusChange3;
    private float _statusDuration3 = default(float);
    private string _statusImpact3;
    private global::ProtoBuf.IExtension extensionObject;
    public PropertySpecials() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// name is required. When set, it is written as a length-delimited string under key 0x12, the
    /// same layout as duty in PropertyMonsters.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"showHint", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool showHint
    {
      get { return _showHint; }
      set { _showHint = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"combo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string combo
    {
      get { return _combo; }
      set { _combo = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"comboImprove", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string comboImprove
    {
      get { return _comboImprove; }
      set { _comboImprove = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"trapSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float trapSpeed
    {
      get { return _trapSpeed; }
      set { _trapSpeed = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"trapAsset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string trapAsset
    {
      get { return _trapAsset; }
      set { _trapAsset = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"trapLiftTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float trapLiftTime
    {
      get { return _trapLiftTime; }
      set { _trapLiftTime = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"dmgType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dmgType
    {
      get { return _dmgType; }
      set { _dmgType = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"heal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float heal
    {
      get { return _heal; }
      set { _heal = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"suck", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float suck
    {
      get { return _suck; }
      set { _suck = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"dmgRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float dmgRate
    {
      get { return _dmgRate; }
      set { _dmgRate = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"isTransmit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isTransmit
    {
      get { return _isTransmit; }
      set { _isTransmit = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string target
    {
      get { return _target; }
      set { _target = value; }
    }
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"attackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attackTimes
    {
      get { return _attackTimes; }
      set { _attackTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"attackTimesTotal", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string attackTimesTotal
    {
      get { return _attackTimesTotal; }
      set { _attackTimesTotal = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"attackTimeSpace", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float attackTimeSpace
    {
      get { return _attackTimeSpace; }
      set { _attackTimeSpace = value; }
    }
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"range", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float range
    {
      get { return _range; }
      set { _range = value; }
    }
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"anim", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string anim
    {
      get { return _anim; }
      set { _anim = value; }
    }
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"animSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float animSpeed
    {
      get { return _animSpeed; }
      set { _animSpeed = value; }
    }
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"startEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string startEffect
    {
      get { return _startEffect; }
      set { _startEffect = value; }
    }
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string effect
    {
      get { return _effect; }
      set { _effect = value; }
    }
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"effectTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string effectTime
    {
      get { return _effectTime; }
      set { _effectTime = value; }
    }
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"effect2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string effect2
    {
      get { return _effect2; }
      set { _effect2 = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"effectTime2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string effectTime2
    {
      get { return _effectTime2; }
      set { _effectTime2 = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"bulletAsset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bulletAsset
    {
      get { return _bulletAsset; }
      set { _bulletAsset = value; }
    }
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"bulletSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float bulletSpeed
    {
      get { return _bulletSpeed; }
      set { _bulletSpeed = value; }
    }
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"applyTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float applyTime
    {
      get { return _applyTime; }
      set { _applyTime = value; }
    }
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"hitEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string hitEffect
    {
      get { return _hitEffect; }
      set { _hitEffect = value; }
    }
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"shakeTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float shakeTime
    {
      get { return _shakeTime; }
      set { _shakeTime = value; }
    }
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"bulletSoftDead", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float bulletSoftDead
    {
      get { return _bulletSoftDead; }
      set { _bulletSoftDead = value; }
    }
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"blackTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float blackTime
    {
      get { return _blackTime; }
      set { _blackTime = value; }
    }
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"statusChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string statusChange
    {
      get { return _statusChange; }
      set { _statusChange = value; }
    }
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"statusDuration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float statusDuration
    {
      get { return _statusDuration; }
      set { _statusDuration = value; }
    }
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"statusImpact", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string statusImpact
    {
      get { return _statusImpact; }
      set { _statusImpact = value; }
    }
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"statusChange2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string statusChange2
    {
      get { return _statusChange2; }
      set { _statusChange2 = value; }
    }
    [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"statusDuration2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float statusDuration2
    {
      get { return _statusDuration2; }
      set { _statusDuration2 = value; }
    }
    [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"statusImpact2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string statusImpact2
    {
      get { return _statusImpact2; }
      set { _statusImpact2 = value; }
    }
    [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"statusChange3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string statusChange3
    {
      get { return _statusChange3; }
      set { _statusChange3 = value; }
    }
    [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"statusDuration3", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float statusDuration3
    {
      get { return _statusDuration3; }
      set { _statusDuration3 = value; }
    }
    /// <summary>
    /// Tag 43 with wire type 2 gives key (43 &lt;&lt; 3) | 2 = 346, which encodes as the two bytes
    /// 0xDA 0x02. It is the last declared tag, so anything above 43 in incoming data goes to
    /// extensionObject.
    /// </summary>
    [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"statusImpact3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string statusImpact3
    {
      get { return _statusImpact3; }
      set { _statusImpact3 = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Mission record: an id plus an ordered list of waves. This is the outer message of the only
  /// nested structure in the namespace.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"PropertyMission")]
  [global::System.Serializable]
    public class PropertyMission : global::ProtoBuf.IExtensible
    {
        private int _id = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is created once and the field is readonly, so the property below has no setter.
        /// Callers and the deserializer both fill this same instance in place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PropertyWave> _propertyWaveList = new global::System.Collections.Generic.List<PropertyWave>();
        public PropertyMission() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// A repeated field with no IsRequired. An empty list writes nothing, and each PropertyWave
        /// is written as its own length-delimited entry under key 0x12, in list order. When
        /// protobuf-net deserializes into an existing PropertyMission, it adds entries to this list
        /// rather than replacing it. Reusing an instance therefore accumulates waves unless the
        /// caller clears the list first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"propertyWaveList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PropertyWave> propertyWaveList
        {
            get { return _propertyWaveList; }
        }
        #region IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }

    /// <summary>
    /// Wave record: an id plus the enemies that make up the wave. It is nested inside
    /// PropertyMission.propertyWaveList and follows the same pattern of a readonly list with a
    /// getter only.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PropertyWave")]
    [global::System.Serializable]
    public class PropertyWave : global::ProtoBuf.IExtensible
    {
        private int _id = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Always non-null, from construction onward, so callers can Add to it without a null
        /// check. The order of items is kept through serialization.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PropertyWaveEnemy> _propertyWaveEnemyList = new global::System.Collections.Generic.List<PropertyWaveEnemy>();
        public PropertyWave() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Not required, so a wave with no enemies serializes as just its id (key 0x08 plus a
        /// varint). Deserializing into a reused PropertyWave appends to the enemies already
        /// present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"propertyWaveEnemyList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PropertyWaveEnemy> propertyWaveEnemyList
        {
            get { return _propertyWaveEnemyList; }
        }

        #region IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }

    /// <summary>
    /// One enemy entry within a wave. It holds a monster reference, boss settings, scale and stat
    /// multipliers, a count, and level, evolution, star and power ints. All eleven fields are
    /// required, so each entry is always written in full.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PropertyWaveEnemy")]
    [global::System.Serializable]
    public class PropertyWaveEnemy : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// monsterId is only a number; nothing here resolves it or checks that it exists. A value
        /// of 0 is still serialized, because the field is required.
        /// </summary>
        private int _monsterId = default(int);
        private int _bossType = default(int);
        private float _bossSpInc = default(float);
        private float _sizeScale = default(float);
        /// <summary>
        /// hpRate and atkRate are stored as given. Whether they multiply or replace stats from
        /// PropertyMonsterAttribute is decided by callers, not by this class.
        /// </summary>
        private float _hpRate = default(float);
        private float _atkRate = default(float);
        /// <summary>
        /// count is a varint int with no lower bound. Zero or negative values round-trip unchanged.
        /// </summary>
        private int _count = default(int);
        private int _level = default(int);
        private int _evolLevel = default(int);
        private int _star = default(int);
        private int _power = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        public PropertyWaveEnemy() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"bossType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bossType
        {
            get { return _bossType; }
            set { _bossType = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"bossSpInc", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float bossSpInc
        {
            get { return _bossSpInc; }
            set { _bossSpInc = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sizeScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float sizeScale
        {
            get { return _sizeScale; }
            set { _sizeScale = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"hpRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float hpRate
        {
            get { return _hpRate; }
            set { _hpRate = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"atkRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float atkRate
        {
            get { return _atkRate; }
            set { _atkRate = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"evolLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int evolLevel
        {
            get { return _evolLevel; }
            set { _evolLevel = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// power is the last declared tag (11). Any higher tag found in incoming data for this
        /// message is kept in extensionObject instead of being dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        #region IExtensible
        /// <summary>
        /// Same lazy extension pattern as the other classes. Each PropertyWaveEnemy instance owns
        /// its own extensionObject, so unknown fields stay with the entry they arrived on when
        /// lists are reordered or copied by reference.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        #endregion
    }

}
