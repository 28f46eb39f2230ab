using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;

namespace QuadeTia.Core.Caching
{
    /// <summary>
    /// A simple cache backed by a sorted list.  Items expire after a
    /// fixed duration; expired items are cleaned up once the number of
    /// stored items exceeds maxItem.
    /// </summary>
    public class GenericCache
    {
        /// <summary>
        /// This delegate is not used by the methods shown.
        /// </summary>
        public delegate void CacheItemUpdateCallback(string key, out Object expensiveObject, out TimeSpan elapsedTimes);

        private SortedList<string, Object> itemStore;
 
        private readonly object lmonitor = new object();
        //Calls the cleanup once more than this many items are stored.
        private int maxItem = 100;
        /// <summary>
        /// Every item expires 10 minutes after it was stored; the time is not reset on read.
        /// </summary>
        private TimeSpan defaultElapsed = TimeSpan.FromMinutes(10);


        public GenericCache()
        {
            itemStore = new SortedList<string, Object>();
        }

        public void SetItem(string key, object value)
        {
            // A new Item resets AddedOn, so setting an existing key gives it a fresh lifetime.
            Item item = new Item(key, value);
            lock (lmonitor)
            {
             
                itemStore[key] = item;
            }
            //Cleanup if we have too many
            if (itemStore.Count > maxItem)
            {
                
                ParameterizedThreadStart ts = new ParameterizedThreadStart(CleanUpStaleItem);
                var t = new Thread(ts);
                t.Start(itemStore);
                t.Join();
            }
        }

        public Object GetItem(string key)
        {
            Item item = null;
            Object retValue=null;

            lock (lmonitor)
            {
                object stored;
                // A null key returns null instead of throwing.
                if (key != null && itemStore.TryGetValue(key, out stored))
                {
                    item = (Item)stored;
                }
            }

            //the itemStore value could be null so we have to handle that
            //here
            if(item == null)
            {
                retValue = null;
            }
            else
            {
                // Expired items are removed lazily on read and reported as misses.
                if (item.IsExpired(defaultElapsed))
                {
                    lock (lmonitor)
                    {
                        // Only this expired item goes; a value stored meanwhile stays.
                        object current;
                        if (itemStore.TryGetValue(key, out current) && current == item)
                            itemStore.Remove(key);
                    }
                    retValue = null;
                }
                else
                {
                    return item.Value;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Cleans up items that are stale or past their lifetime.
        /// Remove() and RemoveAt() are compexity of O(n) with regards to 
        /// our itemStore(which is in turn O(log n))
        /// </summary>
        public void CleanUpStaleItem(object state)
        {
            //The remove() and removeAt() method is complexity of 
            //O(n) with regards to the SortedList.
            var store = (SortedList<string, Object>)state;
            lock (lmonitor)
            {
                // Iterates over a copy of Values so entries can be removed inside the loop. The
                // nested lock on the same monitor is re-entrant.
                foreach (Item itemData in new List<Object>(store.Values))
                {
                    if (itemData.IsExpired(defaultElapsed))
                    {
                        lock (lmonitor)
                        {
                            store.Remove(itemData.Key);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Cache entry that stores its insertion time for expiry checks.
    /// </summary>
    public class Item
    {
        private string key;
        private object value;
        private DateTime addedOn;

        /// <summary>
        /// The unique string object.
        /// </summary>
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Anonymous item which is normally an object here.
        /// </summary>
        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Date and time it was added to the cache manager.
        /// </summary>
        public DateTime AddedOn
        {
            get { return addedOn; }
            set { addedOn = value; }
        }

        /// <summary>
        /// Times use local DateTime.Now, so a clock change shifts expiry.
        /// </summary>
        public Item()
        {
            this.addedOn = DateTime.Now;
        }

        public Item(string k, object v)
        {
            addedOn = DateTime.Now;
            key = k;
            value = v;

        }

        public TimeSpan GetElapsedTime()
        {
            TimeSpan currenttime = DateTime.Now.Subtract(addedOn);
            return currenttime;
        }
        /// <summary>
        /// Returns a bool value to mark if the current Item object's time elapsed exceeds
        /// the total time alloted.
        /// </summary>
        /// <returns>True/False</returns>
        public bool IsExpired(TimeSpan addDurationTime)
        {
            TimeSpan currenttime = DateTime.Now.Subtract(this.addedOn);
            // Strictly greater than: an item exactly at the duration is still valid.
            if (currenttime > addDurationTime)
            {
                return true;
            }
            else return false;

        }
    }
}
