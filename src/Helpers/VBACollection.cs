/*
 * Implements the VBA collection interfaces on top of a dictionary with short keys. Items added
 * without a key get consecutive numbers, and enumeration returns only the stored items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AkteImporter.Helpers
{
    internal class VBACollection : VBA.Collection, VBA._Collection, System.Collections.IEnumerable
    {
        private Dictionary<short, object> _items = new Dictionary<short, object>();

        public void Add(ref object Item, [System.Runtime.InteropServices.Optional] ref object Key, [System.Runtime.InteropServices.Optional] ref object Before, [System.Runtime.InteropServices.Optional] ref object After)
        {
            if (Key is System.Reflection.Missing)
            {
                // Without a key, the item gets the number after the highest key, counted from 1.
                // Example: with keys 2 and 3 (key 1 removed), the new key is 4.
                Key = (short)(_items.Keys.DefaultIfEmpty().Max() + 1);
            }

            // An existing key causes Dictionary.Add to throw an ArgumentException.
            _items.Add((short)Key, Item);
        }

        public int Count()
        {
            return _items.Count;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return _items.Values.GetEnumerator();
        }

        public object Item(ref object Index)
        {
            // The unbox works only if Index holds a boxed short; a boxed int throws
            // InvalidCastException.
            short key = (short)Index;
            return _items[key];
        }

        public void Remove(ref object Index)
        {
            _items.Remove((short)Index);
        }
    }
}
