/*
 * Pairs a language identifier with its display name as two fields.
 */
namespace MultiBankExplorer.Data {
  internal struct Language {
    internal string languageId;
    internal string languageName;
  }
}
