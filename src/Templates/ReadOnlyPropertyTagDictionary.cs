/*
 * Exposes a PropertyTag dictionary by name without adding or removing entries; the indexer reads
 * and writes each tag's Value, not the tag itself. Unknown keys throw TemplateException with the
 * PropertyNotFound text.
 */
using System.Collections.Generic;

namespace Sellario.Templates
{
    public class ReadOnlyPropertyTagDictionary
    {
        Dictionary<string, PropertyTag> internalDictionary;

        public ReadOnlyPropertyTagDictionary(Dictionary<string, PropertyTag> dictionary)
        {
            // The dictionary is kept by reference, so later changes made by its owner show through
            // here.
            internalDictionary = dictionary;
        }
        
        public Dictionary<string, PropertyTag>.KeyCollection Keys
        {
            get { return internalDictionary.Keys; }
        }

        public Dictionary<string, PropertyTag>.ValueCollection Values
        {
            get { return internalDictionary.Values; }
        }

        public bool ContainsKey(string key)
        {
            return internalDictionary.ContainsKey(key);
        }

        public object this[string key]
        {
            get 
            {
                if (!ContainsKey(key))
                {
                    throw new TemplateException(
                        string.Format(GenResources.PropertyNotFound, key));
                }

                return internalDictionary[key].Value;
            }

            set 
            {
                if (!ContainsKey(key))
                {
                    throw new TemplateException(
                        string.Format(GenResources.PropertyNotFound, key));
                }

                // Setting changes the Value on the existing tag object, so any other holder of
                // that tag sees the change; the set of keys stays the same.
                internalDictionary[key].Value = value;
            }
        }
    }
}
