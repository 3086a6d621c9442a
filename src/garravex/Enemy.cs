/*
 * Declares protobuf-net message types for game data rows and for the tables that carry them. Each
 * table message holds a tname string at tag 1 and a repeated tlist of row messages at tag 2.
 * Enemy, EnemyLevel, Equip, EquipLevel and EquipSynthesis are flat rows of numbers and strings.
 * The attributes drive all serialization: each ProtoMember tag fixes a field number on the wire,
 * DataFormat picks varint, fixed 32-bit or length-delimited encoding, and DefaultValue marks the
 * value that is left out on write. No type holds logic or shared state, and each keeps an
 * extension object so that fields with unknown tags found while reading are kept rather than
 * dropped.
 */
namespace garravex {
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// One enemy row with 31 optional fields at tags 1 to 31. Tags 1 to 15 get a one-byte field key
    /// on the wire, and tags 16 to 31 get a two-byte key. The order of declaration does not matter
    /// for decoding. Only the tag numbers tie saved bytes to properties, so renumbering any member
    /// makes earlier data decode into the wrong property or into the extension object.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"Enemy")]
    public class Enemy : ProtoBuf.IExtensible {
        /// <summary>
        /// Starts at 0, which equals the DefaultValue, so an ID of 0 is never written and an absent
        /// field reads back as 0. A reader therefore cannot tell an explicit 0 from a missing one.
        /// </summary>
        private uint _ID;
        /// <summary>
        /// TwosComplement on a uint is a plain varint carrying 7 bits per byte after the key byte
        /// (1&lt;&lt;3)|0 = 8. An ID of 100 takes one byte and an ID of 300 takes two (0xAC 0x02).
        /// The Name only labels the field; binary data is matched by tag alone.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"ID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
        private uint _Type;
        /// <summary>
        /// The setter stores any uint with no range check, and the same holds for SubType, MapType
        /// and ShowType below. Any meaning of particular values is left to the code that reads this
        /// row.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name=@"Type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Type {
            get {
                return this._Type;
            }
            set {
                this._Type = value;
            }
        }
        private uint _SubType;
        
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name=@"SubType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint SubType {
            get {
                return this._SubType;
            }
            set {
                this._SubType = value;
            }
        }
        private uint _MapType;
        
        /// <summary>
        /// Tag 4 here and tag 4 in Equip are unrelated, because tag numbers are scoped to their own
        /// message.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name=@"MapType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint MapType {
            get {
                return this._MapType;
            }
            set {
                this._MapType = value;
            }
        }
        private uint _ShowType;

        /// <summary>
        /// ShowType sits at tag 5 in Enemy but at tag 4 in Equip, so bytes from one message must
        /// not be decoded as the other.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = @"ShowType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ShowType
        {
            get
            {
                return this._ShowType;
            }
            set
            {
                this._ShowType = value;
            }
        }
        
        /// <summary>
        /// The empty initializer matches DefaultValue(""), so an empty string is skipped on write
        /// and the empty initial value comes back on read. A null set through the setter is also
        /// not written, so after a round trip this property reads "" rather than null.
        /// </summary>
        private string _ShowTypeName = string.Empty;
        /// <summary>
        /// Strings are written length-delimited as UTF-8 after key (6&lt;&lt;3)|2 = 50. A
        /// three-letter ASCII value costs 1 key byte, 1 length byte and 3 data bytes, which is 5
        /// bytes in all. The length prefix counts bytes, not characters, so non-ASCII text takes
        /// more.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired=false, Name=@"ShowTypeName", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ShowTypeName {
            get {
                return this._ShowTypeName;
            }
            set {
                this._ShowTypeName = value;
            }
        }
        private string _Name = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(7, IsRequired=false, Name=@"Name", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Name {
            get {
                return this._Name;
            }
            set {
                this._Name = value;
            }
        }
        private int _Rare;
        /// <summary>
        /// For a signed int, TwosComplement sign-extends negatives to 64 bits before varint
        /// encoding. A Rare of 5 takes one byte, but -1 takes ten bytes. The same holds for every
        /// int field at this format below.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(8, IsRequired=false, Name=@"Rare", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Rare {
            get {
                return this._Rare;
            }
            set {
                this._Rare = value;
            }
        }
        private uint _profes;
        /// <summary>
        /// The name is used as it stands, lower case included, both for the property and for the
        /// label in the contract.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(9, IsRequired=false, Name=@"profes", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint profes {
            get {
                return this._profes;
            }
            set {
                this._profes = value;
            }
        }
        /// <summary>
        /// BaseID1 to BaseID4 and BaseValue1 to BaseValue4 form four ID and value pairs at tags 10
        /// to 17. Nothing ties an ID to its value except the matching suffix, and either one may be
        /// set or left at 0 on its own.
        /// </summary>
        private uint _BaseID1;
        [ProtoBuf.ProtoMemberAttribute(10, IsRequired=false, Name=@"BaseID1", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint BaseID1 {
            get {
                return this._BaseID1;
            }
            set {
                this._BaseID1 = value;
            }
        }
        private int _BaseValue1;
        /// <summary>
        /// The signed value may be negative; a negative value costs ten bytes as described at Rare.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(11, IsRequired=false, Name=@"BaseValue1", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int BaseValue1 {
            get {
                return this._BaseValue1;
            }
            set {
                this._BaseValue1 = value;
            }
        }
        private uint _BaseID2;
        [ProtoBuf.ProtoMemberAttribute(12, IsRequired=false, Name=@"BaseID2", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint BaseID2 {
            get {
                return this._BaseID2;
            }
            set {
                this._BaseID2 = value;
            }
        }
        private int _BaseValue2;
        [ProtoBuf.ProtoMemberAttribute(13, IsRequired=false, Name=@"BaseValue2", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int BaseValue2 {
            get {
                return this._BaseValue2;
            }
            set {
                this._BaseValue2 = value;
            }
        }
        private uint _BaseID3;
        [ProtoBuf.ProtoMemberAttribute(14, IsRequired=false, Name=@"BaseID3", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint BaseID3 {
            get {
                return this._BaseID3;
            }
            set {
                this._BaseID3 = value;
            }
        }
        private int _BaseValue3;
        [ProtoBuf.ProtoMemberAttribute(15, IsRequired=false, Name=@"BaseValue3", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int BaseValue3 {
            get {
                return this._BaseValue3;
            }
            set {
                this._BaseValue3 = value;
            }
        }
        private uint _BaseID4;
        /// <summary>
        /// Tag 16 is the first field in Enemy whose key needs two bytes: (16&lt;&lt;3)|0 = 128
        /// encodes as 0x80 0x01. Every field from here through CanCatch pays this extra byte
        /// whenever it is written.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(16, IsRequired=false, Name=@"BaseID4", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint BaseID4 {
            get {
                return this._BaseID4;
            }
            set {
                this._BaseID4 = value;
            }
        }
        private int _BaseValue4;
        [ProtoBuf.ProtoMemberAttribute(17, IsRequired=false, Name=@"BaseValue4", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int BaseValue4 {
            get {
                return this._BaseValue4;
            }
            set {
                this._BaseValue4 = value;
            }
        }
        private int _Rich;
        /// <summary>
        /// In this message Rich is a varint int, while EnemyLevel.Rich is a fixed 32-bit float. The
        /// two share a name but not a wire type or a numeric type.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(18, IsRequired=false, Name=@"Rich", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Rich {
            get {
                return this._Rich;
            }
            set {
                this._Rich = value;
            }
        }
        private int _Spirit;
        /// <summary>
        /// Spirit is likewise an int here and a float in EnemyLevel, at different tags.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(19, IsRequired=false, Name=@"Spirit", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Spirit {
            get {
                return this._Spirit;
            }
            set {
                this._Spirit = value;
            }
        }
        private uint _Skill;
        /// <summary>
        /// Stored as a single uint at tag 20, so one row holds one Skill value at most.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(20, IsRequired=false, Name=@"Skill", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Skill {
            get {
                return this._Skill;
            }
            set {
                this._Skill = value;
            }
        }
        private uint _Zhenxing;
        [ProtoBuf.ProtoMemberAttribute(21, IsRequired=false, Name=@"Zhenxing", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Zhenxing {
            get {
                return this._Zhenxing;
            }
            set {
                this._Zhenxing = value;
            }
        }
        private string _card = string.Empty;
        /// <summary>
        /// Lower-case name used as it stands. Like the other strings, the content is kept verbatim
        /// and is not parsed or checked here.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(22, IsRequired=false, Name=@"card", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string card {
            get {
                return this._card;
            }
            set {
                this._card = value;
            }
        }
        private string _Drop1 = string.Empty;
        /// <summary>
        /// Drop1 to Drop6 are six independent string slots at tags 23 to 28. An empty slot is not
        /// written and costs nothing, and any structure inside the text is left to whatever reads
        /// it.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(23, IsRequired=false, Name=@"Drop1", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Drop1 {
            get {
                return this._Drop1;
            }
            set {
                this._Drop1 = value;
            }
        }
        private string _Drop2 = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(24, IsRequired=false, Name=@"Drop2", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Drop2 {
            get {
                return this._Drop2;
            }
            set {
                this._Drop2 = value;
            }
        }
        private string _Drop3 = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(25, IsRequired=false, Name=@"Drop3", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Drop3 {
            get {
                return this._Drop3;
            }
            set {
                this._Drop3 = value;
            }
        }
        private string _Drop4 = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(26, IsRequired=false, Name=@"Drop4", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Drop4 {
            get {
                return this._Drop4;
            }
            set {
                this._Drop4 = value;
            }
        }
        private string _Drop5 = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(27, IsRequired=false, Name=@"Drop5", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Drop5 {
            get {
                return this._Drop5;
            }
            set {
                this._Drop5 = value;
            }
        }
        private string _Drop6 = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(28, IsRequired=false, Name=@"Drop6", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Drop6 {
            get {
                return this._Drop6;
            }
            set {
                this._Drop6 = value;
            }
        }
        private string _Entourage = string.Empty;
        /// <summary>
        /// Written as a string at tag 29 under the same empty-default rule; the type does not split
        /// or interpret it.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(29, IsRequired=false, Name=@"Entourage", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Entourage {
            get {
                return this._Entourage;
            }
            set {
                this._Entourage = value;
            }
        }
        private string _CleanDebuff = string.Empty;
        /// <summary>
        /// Tag 30 string, kept as raw text like the Drop fields.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(30, IsRequired=false, Name=@"CleanDebuff", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string CleanDebuff {
            get {
                return this._CleanDebuff;
            }
            set {
                this._CleanDebuff = value;
            }
        }
        private bool _CanCatch;
        /// <summary>
        /// A bool with DataFormat.Default is a varint of 0 or 1. false equals the default and is
        /// never written. true costs three bytes: the two-byte key (31&lt;&lt;3)|0 = 248 (0xF8
        /// 0x01) plus 0x01.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(31, IsRequired=false, Name=@"CanCatch", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool CanCatch {
            get {
                return this._CanCatch;
            }
            set {
                this._CanCatch = value;
            }
        }
        /// <summary>
        /// Stays null until protobuf-net needs somewhere to keep unknown fields. It is private
        /// state of this instance and is not copied by any member here.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through a cast to
        /// IExtensible. Passing the field by ref lets the library helper create and store a buffer
        /// when createIfMissing is true. When createIfMissing is false and nothing has been stored,
        /// it returns null.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Table wrapper holding a name and an ordered list of EnemyLevel rows.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"EnemyLevelTable")]
    public class EnemyLevelTable : ProtoBuf.IExtensible {
        /// <summary>
        /// The table name is treated like any other string: empty is not written and reads back as
        /// "".
        /// </summary>
        private string _tname = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"tname", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string tname {
            get {
                return this._tname;
            }
            set {
                this._tname = value;
            }
        }
        /// <summary>
        /// The list is created once and the field is readonly, so protobuf-net reads by adding to
        /// this same instance. Merging data that has 2 rows into an instance already holding 3
        /// leaves 5, and a caller reusing an instance must clear it first.
        /// </summary>
        private readonly System.Collections.Generic.List<EnemyLevel> _tlist = new System.Collections.Generic.List<EnemyLevel>();
        /// <summary>
        /// Each element is written as its own field-2 entry, with key (2&lt;&lt;3)|2 = 18, a
        /// length, and the nested message bytes. List order is kept. An empty list writes nothing,
        /// and because the field is pre-created, reading gives an empty list rather than null.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, Name=@"tlist", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<EnemyLevel> tlist {
            get {
                return this._tlist;
            }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Row of per-level numbers. All values except ID are floats at fixed 32-bit width.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"EnemyLevel")]
    public class EnemyLevel : ProtoBuf.IExtensible {
        /// <summary>
        /// The ID is a varint uint with the same zero-is-omitted rule as Enemy.ID.
        /// </summary>
        private uint _ID;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"ID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
        private float _Hp;
        /// <summary>
        /// FixedSize on a float writes 4 little-endian IEEE 754 bytes after key (2&lt;&lt;3)|5 =
        /// 21. Every nonzero value costs 5 bytes whatever its size: 1.5 and 100000.0 cost the same.
        /// 0f equals the default and is left out.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name=@"Hp", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Hp {
            get {
                return this._Hp;
            }
            set {
                this._Hp = value;
            }
        }
        private float _Mp;
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name=@"Mp", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Mp {
            get {
                return this._Mp;
            }
            set {
                this._Mp = value;
            }
        }
        private float _Atk;
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name=@"Atk", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Atk {
            get {
                return this._Atk;
            }
            set {
                this._Atk = value;
            }
        }
        private float _Speep;
        /// <summary>
        /// The name is used as it stands; it is the tag 5 float and follows the same fixed-width
        /// rule as Hp.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired=false, Name=@"Speep", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Speep {
            get {
                return this._Speep;
            }
            set {
                this._Speep = value;
            }
        }
        private float _Rich;
        /// <summary>
        /// This float Rich is at tag 6, while Enemy's int Rich is at tag 18.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired=false, Name=@"Rich", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Rich {
            get {
                return this._Rich;
            }
            set {
                this._Rich = value;
            }
        }
        private float _Spirit;
        [ProtoBuf.ProtoMemberAttribute(7, IsRequired=false, Name=@"Spirit", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Spirit {
            get {
                return this._Spirit;
            }
            set {
                this._Spirit = value;
            }
        }
       
        
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is the same extension hook as in Enemy. Each row and table instance keeps its own
        /// unknown-field buffer.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Table wrapper holding a name and an ordered list of Equip rows, with the same append-on-read
    /// list behaviour as EnemyLevelTable.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"EquipTable")]
    public class EquipTable : ProtoBuf.IExtensible {
        private string _tname = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"tname", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string tname {
            get {
                return this._tname;
            }
            set {
                this._tname = value;
            }
        }
        /// <summary>
        /// Readonly and pre-created, so decoded Equip rows are appended to this instance.
        /// </summary>
        private readonly System.Collections.Generic.List<Equip> _tlist = new System.Collections.Generic.List<Equip>();
        [ProtoBuf.ProtoMemberAttribute(2, Name=@"tlist", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<Equip> tlist {
            get {
                return this._tlist;
            }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Equipment row with 14 fields at tags 1 to 14. Every key fits in one byte. The field set
    /// overlaps Enemy in name but uses different tags from ShowType onward.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"Equip")]
    public class Equip : ProtoBuf.IExtensible {
        private uint _ID;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"ID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
        private uint _Type;
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name=@"Type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Type {
            get {
                return this._Type;
            }
            set {
                this._Type = value;
            }
        }
        private uint _SubType;
        
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name=@"SubType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint SubType {
            get {
                return this._SubType;
            }
            set {
                this._SubType = value;
            }
        }
        private uint _ShowType;

        /// <summary>
        /// Tag 4 here, not 5 as in Enemy. ShowTypeName, Name and profes shift down one tag for the
        /// same reason.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"ShowType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ShowType {
            get {
                return this._ShowType;
            }
            set {
                this._ShowType = value;
            }
        }
        private string _ShowTypeName = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired=false, Name=@"ShowTypeName", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ShowTypeName {
            get {
                return this._ShowTypeName;
            }
            set {
                this._ShowTypeName = value;
            }
        }
        private string _Name = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired=false, Name=@"Name", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Name {
            get {
                return this._Name;
            }
            set {
                this._Name = value;
            }
        }
        private uint _profes;
        [ProtoBuf.ProtoMemberAttribute(7, IsRequired=false, Name=@"profes", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint profes {
            get {
                return this._profes;
            }
            set {
                this._profes = value;
            }
        }
        private uint _EType;
        /// <summary>
        /// Varint uint at tag 8, accepted without a range check.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(8, IsRequired=false, Name=@"EType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint EType {
            get {
                return this._EType;
            }
            set {
                this._EType = value;
            }
        }
        private uint _AttrID;
        /// <summary>
        /// AttrID and Attr form an ID and value pair at tags 9 and 10, like the BaseID and
        /// BaseValue pairs. The value is a signed int, so a negative Attr costs ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(9, IsRequired=false, Name=@"AttrID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint AttrID {
            get {
                return this._AttrID;
            }
            set {
                this._AttrID = value;
            }
        }
        private int _Attr;
        [ProtoBuf.ProtoMemberAttribute(10, IsRequired=false, Name=@"Attr", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Attr {
            get {
                return this._Attr;
            }
            set {
                this._Attr = value;
            }
        }
        private uint _BaseID1;
        /// <summary>
        /// Only two ID and value pairs exist here, at tags 11 to 14, compared with four in Enemy.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(11, IsRequired=false, Name=@"BaseID1", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint BaseID1 {
            get {
                return this._BaseID1;
            }
            set {
                this._BaseID1 = value;
            }
        }
        private int _BaseValue1;
        [ProtoBuf.ProtoMemberAttribute(12, IsRequired=false, Name=@"BaseValue1", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int BaseValue1 {
            get {
                return this._BaseValue1;
            }
            set {
                this._BaseValue1 = value;
            }
        }
        private uint _BaseID2;
        [ProtoBuf.ProtoMemberAttribute(13, IsRequired=false, Name=@"BaseID2", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint BaseID2 {
            get {
                return this._BaseID2;
            }
            set {
                this._BaseID2 = value;
            }
        }
        private int _BaseValue2;
        [ProtoBuf.ProtoMemberAttribute(14, IsRequired=false, Name=@"BaseValue2", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(int))]
        public int BaseValue2 {
            get {
                return this._BaseValue2;
            }
            set {
                this._BaseValue2 = value;
            }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is the same unknown-field hook as the other messages, and the buffer is lazily
        /// created per instance.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Table wrapper holding a name and an ordered list of EquipLevel rows.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"EquipLevelTable")]
    public class EquipLevelTable : ProtoBuf.IExtensible {
        private string _tname = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"tname", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string tname {
            get {
                return this._tname;
            }
            set {
                this._tname = value;
            }
        }
        /// <summary>
        /// Rows decoded into an existing instance are added after any rows already present.
        /// </summary>
        private readonly System.Collections.Generic.List<EquipLevel> _tlist = new System.Collections.Generic.List<EquipLevel>();
        [ProtoBuf.ProtoMemberAttribute(2, Name=@"tlist", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<EquipLevel> tlist {
            get {
                return this._tlist;
            }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Same layout as EnemyLevel for tags 1 to 5, but without the Rich and Spirit floats.
    /// EnemyLevel bytes decoded as EquipLevel would place tags 6 and 7 in the extension object
    /// rather than failing.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"EquipLevel")]
    public class EquipLevel : ProtoBuf.IExtensible {
        private uint _ID;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"ID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
        private float _Hp;
        /// <summary>
        /// The float is written at fixed 4-byte width; 0f is omitted.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name=@"Hp", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Hp {
            get {
                return this._Hp;
            }
            set {
                this._Hp = value;
            }
        }
        private float _Mp;
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name=@"Mp", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Mp {
            get {
                return this._Mp;
            }
            set {
                this._Mp = value;
            }
        }
        private float _Atk;
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name=@"Atk", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Atk {
            get {
                return this._Atk;
            }
            set {
                this._Atk = value;
            }
        }
        private float _Speep;
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired=false, Name=@"Speep", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float Speep {
            get {
                return this._Speep;
            }
            set {
                this._Speep = value;
            }
        }
      
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Table wrapper holding a name and an ordered list of EquipSynthesis rows.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"EquipSynthesisTable")]
    public class EquipSynthesisTable : ProtoBuf.IExtensible {
        private string _tname = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"tname", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string tname {
            get {
                return this._tname;
            }
            set {
                this._tname = value;
            }
        }
        /// <summary>
        /// Readonly list with no setter. Callers fill it through Add, and the deserializer does the
        /// same.
        /// </summary>
        private readonly System.Collections.Generic.List<EquipSynthesis> _tlist = new System.Collections.Generic.List<EquipSynthesis>();
        [ProtoBuf.ProtoMemberAttribute(2, Name=@"tlist", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<EquipSynthesis> tlist {
            get {
                return this._tlist;
            }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Row mixing wire types: ID, Level and SynthesisPrice are varints, while LevelAttr and
    /// LevelBase are fixed 32-bit floats.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"EquipSynthesis")]
    public class EquipSynthesis : ProtoBuf.IExtensible {
        private uint _ID;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"ID", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
        private uint _Level;
        /// <summary>
        /// Level is a varint uint. A value up to 127 fits in one byte after the key.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name=@"Level", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Level {
            get {
                return this._Level;
            }
            set {
                this._Level = value;
            }
        }
        private float _LevelAttr;
        /// <summary>
        /// A float at fixed width. A nonzero LevelAttr always adds 5 bytes to the row.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name=@"LevelAttr", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float LevelAttr {
            get {
                return this._LevelAttr;
            }
            set {
                this._LevelAttr = value;
            }
        }
        private float _LevelBase;
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name=@"LevelBase", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValueAttribute(default(float))]
        public float LevelBase {
            get {
                return this._LevelBase;
            }
            set {
                this._LevelBase = value;
            }
        }
        private uint _SynthesisPrice;
        /// <summary>
        /// An unsigned varint, so the largest value, 4294967295, takes five bytes. A negative price
        /// cannot be stored, and the caller must convert before assigning.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired=false, Name=@"SynthesisPrice", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint SynthesisPrice {
            get {
                return this._SynthesisPrice;
            }
            set {
                this._SynthesisPrice = value;
            }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is the same lazily created unknown-field buffer as the other messages.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Table wrapper holding a name and an ordered list of Exp rows, following the same tname and
    /// tlist layout as the other tables.
    /// </summary>
    [Serializable()]
    [ProtoBuf.ProtoContractAttribute(Name=@"ExpTable")]
    public class ExpTable : ProtoBuf.IExtensible {
        private string _tname = string.Empty;
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name=@"tname", DataFormat=ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string tname {
            get {
                return this._tname;
            }
            set {
                this._tname = value;
            }
        }
        /// <summary>
        /// Pre-created and readonly, so reading adds Exp rows to this same list instance.
        /// </summary>
        private readonly System.Collections.Generic.List<Exp> _tlist = new System.Collections.Generic.List<Exp>();
        [ProtoBuf.ProtoMemberAttribute(2, Name=@"tlist", DataFormat=ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<Exp> tlist {
            get {
                return this._tlist;
            }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Works like the other GetExtensionObject members. A cast to IExtensible is needed to call
        /// it, and createIfMissing decides whether a missing buffer is made or null is returned.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
