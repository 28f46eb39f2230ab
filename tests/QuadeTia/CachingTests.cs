/*
 * Checks keyed storage, overwriting on a repeated key, and removal of expired items in
 * GenericCache and the static WrappedCache.
 */
using System;
using System.Collections.Generic;
using QuadeTia.Core.Caching;
using Xunit;

namespace Tests.QuadeTia
{
    public class CachingTests
    {
        [Fact]
        public void CachesKeepItemsByKey()
        {
            var cache = new GenericCache();
            cache.SetItem("a", 1);
            // A second SetItem on the same key replaces the value.
            cache.SetItem("a", 2);
            Assert.Equal(2, cache.GetItem("a"));
            Assert.Null(cache.GetItem("b"));
            // A missing key and a null key both give null.
            Assert.Null(cache.GetItem(null));

            // WrappedCache is static, so this entry is shared with every other user of it.
            WrappedCache.SetItem("shared", "value");
            Assert.Equal("value", WrappedCache.GetItem("shared"));
        }

        [Fact]
        public void ItemsExpireAfterTheirLifetime()
        {
            // Added 11 minutes ago against a 10-minute lifetime, so it has expired.
            var old = new Item("old", 1) { AddedOn = DateTime.Now.AddMinutes(-11) };
            var fresh = new Item("fresh", 2);
            Assert.True(old.IsExpired(TimeSpan.FromMinutes(10)));
            Assert.False(fresh.IsExpired(TimeSpan.FromMinutes(10)));

            var store = new SortedList<string, object> { { "old", old }, { "fresh", fresh } };
            // CleanUpStaleItem changes the list it is given, removing the expired entries in
            // place.
            new GenericCache().CleanUpStaleItem(store);
            Assert.Equal(new[] { "fresh" }, store.Keys);

            var cache = new GenericCache();
            for (int i = 0; i < 150; i++)
            {
                cache.SetItem("k" + i, i);
            }
            // After 150 insertions, the first item is still there.
            Assert.Equal(0, cache.GetItem("k0"));
        }
    }
}
