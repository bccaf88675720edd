/*
 * Plain public-field classes that form one tree: Root holds GameData and Pack[], each Pack holds
 * Level[], and each Level holds CardData[]. DataBuilder writes this tree as a binary message and
 * reads it back.
 */
namespace Data {
  public class CardData {
    public int x;
    public int y;
    public int z;
    public int cardNumber;
    /// <summary>
    /// A null string is not written, but an empty string is written and loads back as empty.
    /// </summary>
    public string matrix4x4;
    public string bottomCards;
    public int cardAbility;
    public int moveTurn;
    public int randomChancePercent;
  }
  public class GameData {
    public string key;
  }
  public class Level {
    public int packIndex;
    public int levelIndex;
    public int width;
    public int height;
    public int carddeckcount;
    public int carddeckChancePercent;
    /// <summary>
    /// Loading into an existing Level appends decoded cards after the ones already here rather than
    /// replacing the array.
    /// </summary>
    public CardData[] cards;
    public int levelCost;
    public int jokercardChancePercent;
    public int levelTime;
    public int star1Score;
    public int star2Score;
    public int star3Score;
    public int boardChancePercent;
    public string key;
  }
  public class Pack {
    public string name;
    public int index;
    public string desc;
    public int reward;
    public Level[] levels;
    public string key;
  }
  public class Root {
    public GameData gameData;
    public Pack[] packs;
  }
}
