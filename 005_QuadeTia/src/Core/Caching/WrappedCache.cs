namespace QuadeTia.Core.Caching
{
    /// <summary>
    /// Process-wide cache shared through one GenericCache instance.
    /// </summary>
    public static class WrappedCache
    {
        private static GenericCache gc;
        private static object writeLock;
        static WrappedCache()
        {
            writeLock = new object();
            gc= new GenericCache();
        }

        /// <summary>
        /// Gets the cached item for the key.
        /// </summary>
        public static object GetItem(string key) {
            // Reads are not taken under writeLock; GenericCache locks internally.
            return gc.GetItem(key);
        }

        /// <summary>
        /// Stores the value under the key.
        /// </summary>
        public static void SetItem(string key,object value) {
            // Serializes writes, including any cleanup they trigger.
            lock (writeLock)
            {
                gc.SetItem(key, value);
            }
        }
    }
}
