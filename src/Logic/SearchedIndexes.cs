/*
 * Bundles five untyped ArrayLists, one each for primaries, phrases, translations, users and
 * amendments.
 */
namespace MultiBankExplorer.Logic {
  internal struct SearchedIndexes {
    internal System.Collections.ArrayList primaries;
    internal System.Collections.ArrayList phrases;
    internal System.Collections.ArrayList translations;
    internal System.Collections.ArrayList users;
    internal System.Collections.ArrayList amendments;
  }
}
