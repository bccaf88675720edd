/*
 * Converts a tree of Data objects to and from the protocol-buffer wire format by plugging per-type
 * Write and Read methods into protobuf-net's TypeModel. The base model asks GetKeyImpl for a
 * type's key, which is its position in knownTypes, and then calls Serialize or Deserialize with
 * that key; both switch to the matching static overload. Root holds one GameData and repeated
 * Packs, each Pack holds repeated Levels, and each Level holds repeated CardData. Nested objects
 * are framed with StartSubItem/EndSubItem on both sides. Zero ints and null strings are never
 * written, so reading leaves those members at whatever a fresh instance holds.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Holds no instance state; the only shared data is the static knownTypes table, so one instance
/// can serve any number of calls.
/// </summary>
public sealed class DataBuilder : TypeModel {
  public DataBuilder() {}
  /// <summary>
  /// A type's index here is its model key: CardData 0, GameData 1, Level 2, Pack 3, Root 4.
  /// Serialize and Deserialize switch on these same numbers, so reordering or inserting an entry
  /// must be matched in both switches.
  /// </summary>
  private static readonly Type[] knownTypes = new Type[] { typeof(Data.CardData), typeof(Data.GameData), typeof(Data.Level), typeof(Data.Pack), typeof(Data.Root) };
  /// <summary>
  /// Emits CardData members as fields 1 to 9 in ascending order, skipping defaults. For example, x
  /// = 0, y = 5 and every other member 0 or null produces only the header for field 2 followed by
  /// the varint 5.
  /// </summary>
  private static void Write(Data.CardData obj, ProtoWriter dest) {
    // The check compares exact runtime types, so an instance of a subclass throws here instead of
    // being written with only its base members.
    if(obj.GetType() != typeof(Data.CardData)) ThrowUnexpectedSubtype(typeof(Data.CardData), obj.GetType());
    int tmp0 = obj.x;
    if(tmp0 != default(int)) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp0, dest);
    }
    int tmp1 = obj.y;
    if(tmp1 != default(int)) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp1, dest);
    }
    int tmp2 = obj.z;
    if(tmp2 != default(int)) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp2, dest);
    }
    int tmp3 = obj.cardNumber;
    if(tmp3 != default(int)) {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp3, dest);
    }
    // Only null is treated as absent; an empty string is still written as a zero-length field 5
    // and reads back as an empty string.
    string tmp4 = obj.matrix4x4;
    if(tmp4 != null) {
      ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
      ProtoWriter.WriteString(tmp4, dest);
    }
    string tmp5 = obj.bottomCards;
    if(tmp5 != null) {
      ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
      ProtoWriter.WriteString(tmp5, dest);
    }
    int tmp6 = obj.cardAbility;
    if(tmp6 != default(int)) {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp6, dest);
    }
    int tmp7 = obj.moveTurn;
    if(tmp7 != default(int)) {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp7, dest);
    }
    int tmp8 = obj.randomChancePercent;
    if(tmp8 != default(int)) {
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp8, dest);
    }
  }
  /// <summary>
  /// Reads headers until ReadFieldHeader returns 0, which happens at the end of the enclosing
  /// sub-item or stream. A non-null obj passed in is updated in place, so any field absent from the
  /// input keeps its earlier value.
  /// </summary>
  private static Data.CardData Read(Data.CardData obj, ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      int value;
      switch(num) {
        case 1: {
          value = source.ReadInt32();
          // The instance is created only when the first field arrives and is registered with the
          // reader through NoteObject. Every case repeats this check because any field number may
          // come first.
          if(obj == null) {
            Data.CardData tmp0 = new Data.CardData();
            ProtoReader.NoteObject(tmp0, source);
            obj = tmp0;
          }
          obj.x = value;
          continue;
        }
        case 2: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.CardData tmp1 = new Data.CardData();
            ProtoReader.NoteObject(tmp1, source);
            obj = tmp1;
          }
          obj.y = value;
          continue;
        }
        case 3: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.CardData tmp2 = new Data.CardData();
            ProtoReader.NoteObject(tmp2, source);
            obj = tmp2;
          }
          obj.z = value;
          continue;
        }
        case 4: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.CardData tmp3 = new Data.CardData();
            ProtoReader.NoteObject(tmp3, source);
            obj = tmp3;
          }
          obj.cardNumber = value;
          continue;
        }
        case 5: {
          string s = source.ReadString();
          if(obj == null) {
            Data.CardData tmp4 = new Data.CardData();
            ProtoReader.NoteObject(tmp4, source);
            obj = tmp4;
          }
          // The null check keeps a string that obj already holds in place of overwriting it with
          // null.
          if(s != null) obj.matrix4x4 = s;
          continue;
        }
        case 6: {
          string s = source.ReadString();
          if(obj == null) {
            Data.CardData tmp5 = new Data.CardData();
            ProtoReader.NoteObject(tmp5, source);
            obj = tmp5;
          }
          if(s != null) obj.bottomCards = s;
          continue;
        }
        case 7: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.CardData tmp6 = new Data.CardData();
            ProtoReader.NoteObject(tmp6, source);
            obj = tmp6;
          }
          obj.cardAbility = value;
          continue;
        }
        case 8: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.CardData tmp7 = new Data.CardData();
            ProtoReader.NoteObject(tmp7, source);
            obj = tmp7;
          }
          obj.moveTurn = value;
          continue;
        }
        case 9: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.CardData tmp8 = new Data.CardData();
            ProtoReader.NoteObject(tmp8, source);
            obj = tmp8;
          }
          obj.randomChancePercent = value;
          continue;
        }
        // Unknown field numbers are skipped without error. The instance is still created first, so
        // a message holding only unknown fields yields an object, not null.
        default: {
          if(obj == null) {
            Data.CardData tmp9 = new Data.CardData();
            ProtoReader.NoteObject(tmp9, source);
            obj = tmp9;
          }
          source.SkipField();
          continue;
        }
      }
    }
    // A message with no fields at all (zero bytes) still returns a fresh CardData, so this method
    // never returns null.
    if(obj == null) {
      Data.CardData tmp10 = new Data.CardData();
      ProtoReader.NoteObject(tmp10, source);
      obj = tmp10;
    }
    return obj;
  }
  /// <summary>
  /// GameData carries a single string at field 100; a null key writes zero bytes, which reads back
  /// as an empty GameData.
  /// </summary>
  private static void Write(Data.GameData obj, ProtoWriter dest) {
    if(obj.GetType() != typeof(Data.GameData)) ThrowUnexpectedSubtype(typeof(Data.GameData), obj.GetType());
    string tmp0 = obj.key;
    if(tmp0 != null) {
      ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
      ProtoWriter.WriteString(tmp0, dest);
    }
  }
  /// <summary>
  /// Root calls this with its existing gameData, so repeated field 1 occurrences update one
  /// instance instead of replacing it.
  /// </summary>
  private static Data.GameData Read(Data.GameData obj, ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 100: {
          string s = source.ReadString();
          if(obj == null) {
            Data.GameData tmp1 = new Data.GameData();
            ProtoReader.NoteObject(tmp1, source);
            obj = tmp1;
          }
          if(s != null) obj.key = s;
          continue;
        }
        default: {
          if(obj == null) {
            Data.GameData tmp2 = new Data.GameData();
            ProtoReader.NoteObject(tmp2, source);
            obj = tmp2;
          }
          source.SkipField();
          continue;
        }
      }
    }
    if(obj == null) {
      Data.GameData tmp3 = new Data.GameData();
      ProtoReader.NoteObject(tmp3, source);
      obj = tmp3;
    }
    return obj;
  }
  /// <summary>
  /// Writes Level fields 1 to 9, then 11 to 15, then 100; field number 10 is not used in either
  /// direction, so input carrying it goes to the skip branch in Read.
  /// </summary>
  private static void Write(Data.Level obj, ProtoWriter dest) {
    if(obj.GetType() != typeof(Data.Level)) ThrowUnexpectedSubtype(typeof(Data.Level), obj.GetType());
    int tmp0 = obj.packIndex;
    if(tmp0 != default(int)) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp0, dest);
    }
    int tmp1 = obj.levelIndex;
    if(tmp1 != default(int)) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp1, dest);
    }
    int tmp2 = obj.width;
    if(tmp2 != default(int)) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp2, dest);
    }
    int tmp3 = obj.height;
    if(tmp3 != default(int)) {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp3, dest);
    }
    int tmp4 = obj.carddeckcount;
    if(tmp4 != default(int)) {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp4, dest);
    }
    int tmp5 = obj.carddeckChancePercent;
    if(tmp5 != default(int)) {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp5, dest);
    }
    // Each non-null card is written as its own field 7 entry in array order. Null elements are
    // dropped, so an array of [a, null, b] reads back as two elements [a, b].
    Data.CardData[] tmp6 = obj.cards;
    if(tmp6 != null) {
      for(int i = 0; i < tmp6.Length; ++i) {
        Data.CardData tmp7 = tmp6[i];
        if(tmp7 != null) {
          ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
          // The token from StartSubItem must be handed to EndSubItem after the nested Write, which
          // lets the writer frame the card's bytes with their length prefix.
          SubItemToken tmp8 = ProtoWriter.StartSubItem(tmp7, dest);
          Write(tmp7, dest);
          ProtoWriter.EndSubItem(tmp8, dest);
        }
      }
    }
    int tmp9 = obj.levelCost;
    if(tmp9 != default(int)) {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp9, dest);
    }
    int tmp10 = obj.jokercardChancePercent;
    if(tmp10 != default(int)) {
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp10, dest);
    }
    int tmp11 = obj.levelTime;
    if(tmp11 != default(int)) {
      ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp11, dest);
    }
    int tmp12 = obj.star1Score;
    if(tmp12 != default(int)) {
      ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp12, dest);
    }
    int tmp13 = obj.star2Score;
    if(tmp13 != default(int)) {
      ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp13, dest);
    }
    int tmp14 = obj.star3Score;
    if(tmp14 != default(int)) {
      ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp14, dest);
    }
    int tmp15 = obj.boardChancePercent;
    if(tmp15 != default(int)) {
      ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp15, dest);
    }
    string tmp16 = obj.key;
    if(tmp16 != null) {
      ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
      ProtoWriter.WriteString(tmp16, dest);
    }
  }
  /// <summary>
  /// Follows the same loop, lazy creation and skip rules as the CardData reader, with field 7 read
  /// as a list of nested cards.
  /// </summary>
  private static Data.Level Read(Data.Level obj, ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      int value;
      switch(num) {
        case 1: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp2 = new Data.Level();
            ProtoReader.NoteObject(tmp2, source);
            obj = tmp2;
          }
          obj.packIndex = value;
          continue;
        }
        case 2: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp3 = new Data.Level();
            ProtoReader.NoteObject(tmp3, source);
            obj = tmp3;
          }
          obj.levelIndex = value;
          continue;
        }
        case 3: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp4 = new Data.Level();
            ProtoReader.NoteObject(tmp4, source);
            obj = tmp4;
          }
          obj.width = value;
          continue;
        }
        case 4: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp5 = new Data.Level();
            ProtoReader.NoteObject(tmp5, source);
            obj = tmp5;
          }
          obj.height = value;
          continue;
        }
        case 5: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp6 = new Data.Level();
            ProtoReader.NoteObject(tmp6, source);
            obj = tmp6;
          }
          obj.carddeckcount = value;
          continue;
        }
        case 6: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp7 = new Data.Level();
            ProtoReader.NoteObject(tmp7, source);
            obj = tmp7;
          }
          obj.carddeckChancePercent = value;
          continue;
        }
        case 7: {
          if(obj == null) {
            Data.Level tmp8 = new Data.Level();
            ProtoReader.NoteObject(tmp8, source);
            obj = tmp8;
          }
          // Cards read here are appended to any cards obj already holds, and are not put in their
          // place.
          Data.CardData[] oldArr = obj.cards, newArr;
          System.Collections.Generic.List<Data.CardData> list = new System.Collections.Generic.List<Data.CardData>();
          int field = source.FieldNumber;
          // The outer loop has already consumed the first field 7 header. TryReadFieldHeader
          // consumes the next header only when it is also 7; otherwise it leaves that header for
          // the outer while loop, which ends this batch.
          do {
            SubItemToken tmp9 = ProtoReader.StartSubItem(source);
            // Each element is read into a new instance (null passed in), unlike gameData in Root,
            // so a card never merges into a previous one.
            Data.CardData item = Read(default(Data.CardData), source);
            ProtoReader.EndSubItem(tmp9, source);
            list.Add(item);
          } while (source.TryReadFieldHeader(field));
          // Example: obj already holds 2 cards and this run read 3, so newArr has 5 slots; the old
          // cards fill indexes 0 and 1 and the new ones fill 2 to 4. Field 7 entries split by
          // other fields arrive as separate runs and are appended in turn.
          int oldLen = oldArr == null ? 0 : oldArr.Length;
          newArr = new Data.CardData[oldLen + list.Count];
          if(oldLen != 0) oldArr.CopyTo(newArr, 0);
          list.CopyTo(newArr, oldLen);
          obj.cards = newArr;
          continue;
        }
        case 8: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp10 = new Data.Level();
            ProtoReader.NoteObject(tmp10, source);
            obj = tmp10;
          }
          obj.levelCost = value;
          continue;
        }
        case 9: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp11 = new Data.Level();
            ProtoReader.NoteObject(tmp11, source);
            obj = tmp11;
          }
          obj.jokercardChancePercent = value;
          continue;
        }
        case 11: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp12 = new Data.Level();
            ProtoReader.NoteObject(tmp12, source);
            obj = tmp12;
          }
          obj.levelTime = value;
          continue;
        }
        case 12: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp13 = new Data.Level();
            ProtoReader.NoteObject(tmp13, source);
            obj = tmp13;
          }
          obj.star1Score = value;
          continue;
        }
        case 13: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp14 = new Data.Level();
            ProtoReader.NoteObject(tmp14, source);
            obj = tmp14;
          }
          obj.star2Score = value;
          continue;
        }
        case 14: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp15 = new Data.Level();
            ProtoReader.NoteObject(tmp15, source);
            obj = tmp15;
          }
          obj.star3Score = value;
          continue;
        }
        case 15: {
          value = source.ReadInt32();
          if(obj == null) {
            Data.Level tmp16 = new Data.Level();
            ProtoReader.NoteObject(tmp16, source);
            obj = tmp16;
          }
          obj.boardChancePercent = value;
          continue;
        }
        case 100: {
          string s = source.ReadString();
          if(obj == null) {
            Data.Level tmp17 = new Data.Level();
            ProtoReader.NoteObject(tmp17, source);
            obj = tmp17;
          }
          if(s != null) obj.key = s;
          continue;
        }
        default: {
          if(obj == null) {
            Data.Level tmp18 = new Data.Level();
            ProtoReader.NoteObject(tmp18, source);
            obj = tmp18;
          }
          source.SkipField();
          continue;
        }
      }
    }
    if(obj == null) {
      Data.Level tmp19 = new Data.Level();
      ProtoReader.NoteObject(tmp19, source);
      obj = tmp19;
    }
    return obj;
  }
  /// <summary>
  /// Writes name, index, desc and reward as fields 1 to 4, each non-null level as a nested field 5
  /// entry, and key as field 100.
  /// </summary>
  private static void Write(Data.Pack obj, ProtoWriter dest) {
    if(obj.GetType() != typeof(Data.Pack)) ThrowUnexpectedSubtype(typeof(Data.Pack), obj.GetType());
    string tmp0 = obj.name;
    if(tmp0 != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      ProtoWriter.WriteString(tmp0, dest);
    }
    int tmp1 = obj.index;
    if(tmp1 != default(int)) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp1, dest);
    }
    string tmp2 = obj.desc;
    if(tmp2 != null) {
      ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
      ProtoWriter.WriteString(tmp2, dest);
    }
    int tmp3 = obj.reward;
    if(tmp3 != default(int)) {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteInt32(tmp3, dest);
    }
    // Null entries in levels are dropped in the same way as null cards, so array length may shrink
    // on a round trip.
    Data.Level[] tmp4 = obj.levels;
    if(tmp4 != null) {
      for(int i = 0; i < tmp4.Length; ++i) {
        Data.Level tmp5 = tmp4[i];
        if(tmp5 != null) {
          ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
          SubItemToken tmp6 = ProtoWriter.StartSubItem(tmp5, dest);
          Write(tmp5, dest);
          ProtoWriter.EndSubItem(tmp6, dest);
        }
      }
    }
    string tmp7 = obj.key;
    if(tmp7 != null) {
      ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
      ProtoWriter.WriteString(tmp7, dest);
    }
  }
  /// <summary>
  /// Mirrors the Level reader: scalars and strings replace the current value, and field 5 runs of
  /// nested levels are appended.
  /// </summary>
  private static Data.Pack Read(Data.Pack obj, ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          string s = source.ReadString();
          if(obj == null) {
            Data.Pack tmp0 = new Data.Pack();
            ProtoReader.NoteObject(tmp0, source);
            obj = tmp0;
          }
          if(s != null) obj.name = s;
          continue;
        }
        case 2: {
          int value = source.ReadInt32();
          if(obj == null) {
            Data.Pack tmp1 = new Data.Pack();
            ProtoReader.NoteObject(tmp1, source);
            obj = tmp1;
          }
          obj.index = value;
          continue;
        }
        case 3: {
          string s = source.ReadString();
          if(obj == null) {
            Data.Pack tmp2 = new Data.Pack();
            ProtoReader.NoteObject(tmp2, source);
            obj = tmp2;
          }
          if(s != null) obj.desc = s;
          continue;
        }
        case 4: {
          int value = source.ReadInt32();
          if(obj == null) {
            Data.Pack tmp3 = new Data.Pack();
            ProtoReader.NoteObject(tmp3, source);
            obj = tmp3;
          }
          obj.reward = value;
          continue;
        }
        case 5: {
          if(obj == null) {
            Data.Pack tmp4 = new Data.Pack();
            ProtoReader.NoteObject(tmp4, source);
            obj = tmp4;
          }
          // Appends the run of consecutive field 5 levels after any existing levels, using the
          // same copy steps traced for cards.
          Data.Level[] oldArr = obj.levels, newArr;
          System.Collections.Generic.List<Data.Level> list = new System.Collections.Generic.List<Data.Level>();
          int field = source.FieldNumber;
          do {
            SubItemToken tmp8 = ProtoReader.StartSubItem(source);
            // Each level is read into its own new instance, which in turn reads its nested cards.
            Data.Level item = Read(default(Data.Level), source);
            ProtoReader.EndSubItem(tmp8, source);
            list.Add(item);
          } while (source.TryReadFieldHeader(field));
          int oldLen = oldArr == null ? 0 : oldArr.Length;
          newArr = new Data.Level[oldLen + list.Count];
          if(oldLen != 0) oldArr.CopyTo(newArr, 0);
          list.CopyTo(newArr, oldLen);
          obj.levels = newArr;
          continue;
        }
        case 100: {
          string s = source.ReadString();
          if(obj == null) {
            Data.Pack tmp5 = new Data.Pack();
            ProtoReader.NoteObject(tmp5, source);
            obj = tmp5;
          }
          if(s != null) obj.key = s;
          continue;
        }
        default: {
          if(obj == null) {
            Data.Pack tmp6 = new Data.Pack();
            ProtoReader.NoteObject(tmp6, source);
            obj = tmp6;
          }
          source.SkipField();
          continue;
        }
      }
    }
    if(obj == null) {
      Data.Pack tmp7 = new Data.Pack();
      ProtoReader.NoteObject(tmp7, source);
      obj = tmp7;
    }
    return obj;
  }
  /// <summary>
  /// Writes gameData as one nested message at field 1, then each non-null pack as a nested field 2
  /// entry, so a Root with no gameData and no packs serializes to zero bytes.
  /// </summary>
  private static void Write(Data.Root obj, ProtoWriter dest) {
    if(obj.GetType() != typeof(Data.Root)) ThrowUnexpectedSubtype(typeof(Data.Root), obj.GetType());
    Data.GameData tmp0 = obj.gameData;
    if(tmp0 != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      SubItemToken tmp1 = ProtoWriter.StartSubItem(tmp0, dest);
      Write(tmp0, dest);
      ProtoWriter.EndSubItem(tmp1, dest);
    }
    Data.Pack[] tmp2 = obj.packs;
    if(tmp2 != null) {
      for(int i = 0; i < tmp2.Length; ++i) {
        Data.Pack tmp3 = tmp2[i];
        if(tmp3 != null) {
          ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
          SubItemToken tmp4 = ProtoWriter.StartSubItem(tmp3, dest);
          Write(tmp3, dest);
          ProtoWriter.EndSubItem(tmp4, dest);
        }
      }
    }
  }
  /// <summary>
  /// Fills or updates a Root; a zero-byte input still returns a new Root whose gameData and packs
  /// stay at the Root constructor's values.
  /// </summary>
  private static Data.Root Read(Data.Root obj, ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if(obj == null) {
            Data.Root tmp4 = new Data.Root();
            ProtoReader.NoteObject(tmp4, source);
            obj = tmp4;
          }
          SubItemToken tmp0 = ProtoReader.StartSubItem(source);
          // The existing gameData is passed in, so a later field 1 merges its fields into the same
          // GameData. When obj.gameData is null, the GameData reader creates one.
          Data.GameData newVal = Read(obj.gameData, source);
          ProtoReader.EndSubItem(tmp0, source);
          obj.gameData = newVal;
          continue;
        }
        case 2: {
          if(obj == null) {
            Data.Root tmp7 = new Data.Root();
            ProtoReader.NoteObject(tmp7, source);
            obj = tmp7;
          }
          // Packs are appended like levels and cards: a second run of field 2 adds to the array
          // built by the first.
          Data.Pack[] oldArr = obj.packs, newArr;
          System.Collections.Generic.List<Data.Pack> list = new System.Collections.Generic.List<Data.Pack>();
          int field = source.FieldNumber;
          do {
            SubItemToken tmp8 = ProtoReader.StartSubItem(source);
            Data.Pack item = Read(default(Data.Pack), source);
            ProtoReader.EndSubItem(tmp8, source);
            list.Add(item);
          } while (source.TryReadFieldHeader(field));
          int oldLen = oldArr == null ? 0 : oldArr.Length;
          newArr = new Data.Pack[oldLen + list.Count];
          if(oldLen != 0) oldArr.CopyTo(newArr, 0);
          list.CopyTo(newArr, oldLen);
          obj.packs = newArr;
          continue;
        }
        default: {
          if(obj == null) {
            Data.Root tmp11 = new Data.Root();
            ProtoReader.NoteObject(tmp11, source);
            obj = tmp11;
          }
          source.SkipField();
          continue;
        }
      }
    }
    if(obj == null) {
      Data.Root tmp12 = new Data.Root();
      ProtoReader.NoteObject(tmp12, source);
      obj = tmp12;
    }
    return obj;
  }
  /// <summary>
  /// Array.IndexOf compares Type objects for equality, so any type not listed, a subclass of a
  /// listed type included, gets -1.
  /// </summary>
  protected override int GetKeyImpl(Type type) {
    return System.Array.IndexOf(knownTypes, type);
  }
  /// <summary>
  /// Dispatches on the key from GetKeyImpl; a key outside 0 to 4 matches no case and writes
  /// nothing, without an error.
  /// </summary>
  protected override void Serialize(int key, object value, ProtoWriter dest) {
    switch(key) {
      case 0: Write((Data.CardData)value, dest); break;
      case 1: Write((Data.GameData)value, dest); break;
      case 2: Write((Data.Level)value, dest); break;
      case 3: Write((Data.Pack)value, dest); break;
      case 4: Write((Data.Root)value, dest); break;
    }
  }
  /// <summary>
  /// value is either null or an existing instance to update, and the matching Read returns the
  /// object it filled. A key outside 0 to 4 returns null without reading any input.
  /// </summary>
  protected override object Deserialize(int key, object value, ProtoReader source) {
    switch(key) {
      case 0: return Read((Data.CardData)value, source);
      case 1: return Read((Data.GameData)value, source);
      case 2: return Read((Data.Level)value, source);
      case 3: return Read((Data.Pack)value, source);
      case 4: return Read((Data.Root)value, source);
      default: return null;
    }
  }
}
