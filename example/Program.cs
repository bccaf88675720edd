/*
 * Round-trips a sample level tree through DataBuilder. It builds a Root holding two packs and
 * three levels, serializes it to a file and reads that file back as a new Root. It then prints the
 * game key and, for each pack, every level's index, size and card count.
 */
using System;
using System.IO;

public static class Program {
  public static void Main(string[] args) {
    // With no argument the file is levels.bytes, relative to the working directory.
    string path = args.Length > 0 ? args[0] : "levels.bytes";
    Data.Root root = new Data.Root {
      gameData = new Data.GameData { key = "game" },
      packs = new[] {
        new Data.Pack { name = "Forest", levels = new[] {
          new Data.Level { levelIndex = 0, width = 4, height = 3, cards = new[] { new Data.CardData { x = 1, cardNumber = 7 }, new Data.CardData { x = 2, y = 1, cardNumber = 3 } } },
          new Data.Level { levelIndex = 1, width = 5, height = 4, levelTime = 60, cards = new[] { new Data.CardData { cardNumber = 12 } } }
        } },
        new Data.Pack { name = "Desert", index = 1, reward = 50, levels = new[] {
          new Data.Level { packIndex = 1, width = 6, height = 5, star1Score = 100, cards = new[] { new Data.CardData { z = 1, cardNumber = 1 }, new Data.CardData { cardNumber = 13 } } }
        } }
      }
    };
    // The using block closes the written file before the same path is opened again for reading.
    using(FileStream file = File.Create(path)) {
      new DataBuilder().Serialize(file, root);
    }
    Data.Root read;
    using(FileStream file = File.OpenRead(path)) {
      // Passing null as the existing object asks DataBuilder for a fresh Root of the given type,
      // which the cast relies on.
      read = (Data.Root)new DataBuilder().Deserialize(file, null, typeof(Data.Root));
    }
    Console.WriteLine("key: " + read.gameData.key);
    foreach(Data.Pack pack in read.packs) {
      Console.WriteLine("pack " + pack.name);
      foreach(Data.Level level in pack.levels) {
        // Levels built with levelIndex 0 or left unset still print 0, because the loaded objects
        // start with default fields.
        Console.WriteLine("  level " + level.levelIndex + ": " + level.width + "x" + level.height + ", " + level.cards.Length + " cards");
      }
    }
  }
}
