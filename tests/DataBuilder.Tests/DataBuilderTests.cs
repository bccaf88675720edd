/*
 * Tests for DataBuilder's binary format against the Data classes. Save and Load wrap Serialize and
 * Deserialize on in-memory streams. AssertFields compares two object trees field by field. The
 * tests pin down the exact bytes written and a full round trip of every field. They also cover
 * merging into existing objects, skipping zero, null and unknown fields, and refusing types
 * outside the Data classes.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class DataBuilderTests {
  /// <summary>
  /// Adds nothing to CardData, yet the refusal test expects serializing it inside a CardData[] to
  /// throw.
  /// </summary>
  class DerivedCard : Data.CardData {}
  class Other { public int x = 1; }

  static byte[] Save(object obj) {
    MemoryStream ms = new MemoryStream();
    new DataBuilder().Serialize(ms, obj);
    return ms.ToArray();
  }

  /// <summary>
  /// With into left null Deserialize builds a new T; otherwise the tests expect it to fill and
  /// return that same object.
  /// </summary>
  static T Load<T>(byte[] bytes, T into = null) where T : class {
    return (T)new DataBuilder().Deserialize(new MemoryStream(bytes), into, typeof(T));
  }

  /// <summary>
  /// Compares public fields recursively: arrays by length and then element by element, null, int
  /// and string by value, and any other object field by field. A null expected array therefore
  /// requires a null loaded array too.
  /// </summary>
  static void AssertFields(object expected, object actual) {
    foreach(FieldInfo f in expected.GetType().GetFields()) {
      object e = f.GetValue(expected), a = f.GetValue(actual);
      if(e is Array ea) {
        Array aa = (Array)a;
        Assert.Equal(ea.Length, aa.Length);
        for(int i = 0; i < ea.Length; ++i) AssertFields(ea.GetValue(i), aa.GetValue(i));
      } else if(e == null || e is int || e is string) {
        Assert.Equal(e, a);
      } else {
        AssertFields(e, a);
      }
    }
  }

  [Fact]
  public void SaveWritesFieldNumbersAndWireTypes() {
    Data.Root root = new Data.Root {
      gameData = new Data.GameData { key = "k" },
      packs = new[] { new Data.Pack { name = "a", levels = new[] { new Data.Level { width = 3, cards = new[] { new Data.CardData { x = 1 } } } } } }
    };
    // Root field 1 { GameData field 100 "k" }, Root field 2 { Pack field 1 "a", field 5 { Level field 3 = 3, field 7 { CardData field 1 = 1 } } }
    byte[] expected = { 0x0A, 0x04, 0xA2, 0x06, 0x01, 0x6B, 0x12, 0x0B, 0x0A, 0x01, 0x61, 0x2A, 0x06, 0x18, 0x03, 0x3A, 0x02, 0x08, 0x01 };
    Assert.Equal(expected, Save(root));
  }

  [Fact]
  public void LoadReadsEveryField() {
    Data.CardData card = new Data.CardData { x = 1, y = 2, z = 3, cardNumber = 4, matrix4x4 = "m", bottomCards = "b", cardAbility = 7, moveTurn = 8, randomChancePercent = 9 };
    Data.Level level = new Data.Level {
      packIndex = 1, levelIndex = 2, width = 3, height = 4, carddeckcount = 5, carddeckChancePercent = 6, cards = new[] { card, new Data.CardData { x = -5 } },
      levelCost = 8, jokercardChancePercent = 9, levelTime = 11, star1Score = 12, star2Score = 13, star3Score = 14, boardChancePercent = 15, key = "lk"
    };
    Data.Pack pack = new Data.Pack { name = "n", index = 2, desc = "d", reward = 4, levels = new[] { level }, key = "pk" };
    // The second pack has only a name, so AssertFields requires its levels to load back as null
    // rather than as an empty array.
    Data.Root root = new Data.Root { gameData = new Data.GameData { key = "gk" }, packs = new[] { pack, new Data.Pack { name = "p2" } } };
    Data.Root loaded = Load<Data.Root>(Save(root));
    Assert.NotSame(root, loaded);
    AssertFields(root, loaded);
  }

  [Fact]
  public void LoadIntoExistingMergesFieldsAndAppendsArrays() {
    Data.GameData gameData = new Data.GameData { key = "old" };
    Data.Pack oldPack = new Data.Pack { name = "p0" };
    Data.Root root = new Data.Root { gameData = gameData, packs = new[] { oldPack } };
    byte[] bytes = Save(new Data.Root { gameData = new Data.GameData(), packs = new[] { new Data.Pack { name = "p1" } } });
    Assert.Same(root, Load(bytes, root));
    // The nested GameData is merged into the existing object rather than replaced, and its key
    // stays "old" because the saved key was null and was never written.
    Assert.Same(gameData, root.gameData);
    Assert.Equal("old", gameData.key);
    // Arrays grow: the one existing pack is kept at index 0 and the loaded pack is appended at
    // index 1.
    Assert.Equal(2, root.packs.Length);
    Assert.Same(oldPack, root.packs[0]);
    Assert.Equal("p1", root.packs[1].name);

    Data.CardData oldCard = new Data.CardData { x = 1 };
    Data.Level level = new Data.Level { width = 5, cards = new[] { oldCard } };
    bytes = Save(new Data.Level { height = 2, cards = new[] { new Data.CardData { x = 2 }, new Data.CardData { x = 3 } } });
    Assert.Same(level, Load(bytes, level));
    Assert.Equal(5, level.width);
    Assert.Equal(2, level.height);
    Assert.Equal(3, level.cards.Length);
    Assert.Same(oldCard, level.cards[0]);
    // New cards follow the old one in stream order: old x=1 at 0, x=2 at 1, x=3 at 2.
    Assert.Equal(3, level.cards[2].x);
  }

  [Fact]
  public void ZeroAndNullAreNotWrittenButEmptyStringIs() {
    byte[] bytes = Save(new Data.CardData { matrix4x4 = null, bottomCards = "" });
    Assert.Equal(new byte[] { 0x32, 0x00 }, bytes);
    // Loaded with no existing object, so matrix4x4 staying null shows that nothing was written for
    // it.
    Data.CardData card = Load<Data.CardData>(bytes);
    Assert.Null(card.matrix4x4);
    Assert.Equal("", card.bottomCards);
  }

  [Fact]
  public void NullArrayEntriesAreDropped() {
    Data.Root root = new Data.Root {
      packs = new[] { null, new Data.Pack { levels = new[] { new Data.Level { cards = new[] { null, new Data.CardData { x = 7 } } }, null } } }
    };
    Data.Root loaded = Load<Data.Root>(Save(root));
    // Null entries at every level are left out of the output, so each loaded array holds only the
    // non-null items.
    Assert.Single(loaded.packs);
    Assert.Single(loaded.packs[0].levels);
    Assert.Equal(7, Assert.Single(loaded.packs[0].levels[0].cards).x);
  }

  [Fact]
  public void UnknownFieldIsSkipped() {
    // Level field 10 (varint 7) before field 3 = 3
    Data.Level level = Load<Data.Level>(new byte[] { 0x50, 0x07, 0x18, 0x03 });
    Assert.Equal(3, level.width);
  }

  [Fact]
  public void EmptyMessageGivesNewObject() {
    Assert.NotNull(Load<Data.Root>(new byte[0]));
    // A nested object with no fields set still loads as a non-null GameData.
    Assert.NotNull(Load<Data.Root>(Save(new Data.Root { gameData = new Data.GameData() })).gameData);
  }

  [Fact]
  public void DerivedAndUnknownTypesAreRefused() {
    Data.Level level = new Data.Level { cards = new Data.CardData[] { new DerivedCard() } };
    Assert.Throws<InvalidOperationException>(() => Save(level));
    // Serializing a type outside the Data classes is expected to throw instead of writing
    // anything.
    Assert.Throws<InvalidOperationException>(() => Save(new Other()));
  }
}
