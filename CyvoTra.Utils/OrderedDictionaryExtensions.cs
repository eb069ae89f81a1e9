/*
 * Adds two position-based helpers to OrderedDictionary: one swaps the entries at two indexes, the
 * other finds a key's index. Both read positions by copying the key collection into an array,
 * which keeps insertion order. The swap works by removing both entries and reinserting each at the
 * other's index.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace CyvoTra.Utils
{
    public static class OrderedDictionaryExtensions
    {
        public static void SwitchTwo(this OrderedDictionary dict, int i, int j)
        {
            int dictCount = dict.Count;
            // Equal indexes return before any bounds check, leaving the dictionary unchanged.
            if (i == j)
            {
                return;
            }

            if (i >= dictCount)
            {
                throw new ArgumentOutOfRangeException("i", i, string.Format("The index is greater than the actual number of elements '{0}' in the dictionary.", dictCount));
            }
            if (j >= dictCount)
            {
                throw new ArgumentOutOfRangeException("j", j, string.Format("The index is greater than the actual number of elements '{0}' in the dictionary.", dictCount));
            }

            // Putting i below j lets the lower insert run first; with i=3 and j=1 on four entries,
            // inserting at 3 into the two remaining entries would throw.
            if (i > j)
            {
                int temp = i;
                i = j;
                j = temp;
            }

            #region comment

            /*
             * 
             * Read the keys and values of the dictionary 
             * 
             * */

            #endregion

            object[] keys = new object[dictCount];
            dict.Keys.CopyTo(keys, 0);


            object[] vals = new object[dictCount];
            dict.Values.CopyTo(vals, 0);

            // Both entries are captured before either removal, because removing one shifts every
            // later position.
            DictionaryEntry itemToBeMoved = new DictionaryEntry(keys[i], vals[i]);

            DictionaryEntry movingItem = new DictionaryEntry(keys[j], vals[j]);

            #region comment

            /*
             * 
             * Detele i-item and j-item 
             * 
             * */

            #endregion

            dict.Remove(itemToBeMoved.Key); //do not use insert because it's a list
            dict.Remove(movingItem.Key); //do not use insert because it's a list

           #region comment

            /*
             * 
             * Insert item in the position of other one items
             * 
             * */

            #endregion

            dict.Insert(i, movingItem.Key, movingItem.Value);
            // With entries A,B,C,D and i=1, j=3, removal leaves A,C, the first insert gives A,D,C,
            // and this one gives A,D,C,B.
            dict.Insert(j, itemToBeMoved.Key, itemToBeMoved.Value);
        }

        public static int GetIndexOf(this OrderedDictionary dict, object key)
        {
            // An absent key returns -1 without copying the keys.
            if (dict.Contains(key) == false)
            {
                return -1;
            }

            int dictCount = dict.Count;
            object[] keys = new Object[dictCount];
            dict.Keys.CopyTo(keys, 0);
            for (int i = 0; i < dictCount; i++)
            {
                // Keys are matched with Equals, scanning in insertion order.
                if (keys[i].Equals(key))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
