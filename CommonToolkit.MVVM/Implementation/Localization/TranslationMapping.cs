/*
 * Builds an id-to-text lookup from a TranslationSet's items, so callers can test an id and then
 * read its text.
 */
using System.Collections.Generic;

namespace CommonToolkit.MVVM.Implementation.Localization
{
    class TranslationMapping
    {
        private readonly Dictionary<string, string> _mapping = new Dictionary<string, string>();

        public TranslationMapping(TranslationSet set)
        {
            foreach (var item in set.Items)
            {
                // Dictionary.Add throws on a repeated id, so a set with duplicate ids cannot be
                // built.
                _mapping.Add(item.Id, item.Value);
            }
        }

        public bool HasTranslation(string id)
        {
            return _mapping.ContainsKey(id);
        }

        public string GetTranslation(string id)
        {
            // The indexer throws KeyNotFoundException for an unknown id, so check HasTranslation
            // first.
            return _mapping[id];
        }
    }
}
