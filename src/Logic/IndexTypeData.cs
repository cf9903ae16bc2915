/*
 * Holds one index type's language, current block and block count.
 */
namespace MultiBankExplorer.Logic {
  internal struct IndexTypeData {
    internal string indexType;
    internal int indexCurrentBlock;
    internal int indexBlocksCount;
    internal string indexLanguage;
  }
}
