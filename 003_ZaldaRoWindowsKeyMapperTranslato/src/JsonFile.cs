namespace ZaldaRo.WindowsKeyMapper.IO
{
    using System.IO;
    using QuadeTia.Core.Data;

    /// <summary>
    /// Reads JSON files into models.
    /// </summary>
    public static class JsonFile
    {
        /// <summary>
        /// Reads the file the path names; throws when it is missing.
        /// </summary>
        public static T ReadFromJsonFile<T>(this string path)
        {
            return File.ReadAllText(path).ToInstance<T>();
        }
    }
}
