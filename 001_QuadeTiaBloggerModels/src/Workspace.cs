/*
 * Holds shared tag constants and two enums: single-letter part-of-speech codes, channels of
 * communication, and numbered execution stages.
 */
namespace QuadeTia.Blogger.Models
{
    /// <summary>
    /// English and Bangla tags reuse the same letters for the same part of speech, so a code alone
    /// does not tell the language. The fields are mutable static strings, so any change is seen
    /// everywhere they are read.
    /// </summary>
    public static class POSTAG
    {
        public static string English_Noun = "n";
        public static string English_ProNoun = "p";
        public static string English_Verb = "v";
        public static string English_AdVerb = "a";
        public static string English_Adhecttive = "d";
        public static string English_Prepoistion = "r";
        public static string English_Conjunction = "c";
        public static string English_Interjection = "i";
        public static string Bangla_Noun = "n";
        public static string Bangla_Adjective = "d";
        public static string Bangla_ProNoun = "p";
        public static string Bangla_Verb = "v";
        public static string Bangla_AdVerb = "a";
    }
    public enum CommunicationMode
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        email = 1,
        facebook,
        twitter,
        call,
        sms,
        mouttomouth
    }

    public enum ExecutionSatus
    {
        /// <summary>
        /// NewLink is 0 and the next five members count up to 5. The members after StartedLink
        /// carry explicit values with gaps, starting at 10.
        /// </summary>
        NewLink,
        SavedLinkToDB,
        GetNextLinkFromDB,
        EnquedLink,
        DequeuedLink,
        StartedLink

        , DownloadedLink = 10
        , ParsedHtml = 12
        , LinkError = 15
        , LinkProcessed = 40
        , LinkDone = 45
        , BatchCompleted = 50
        , StartedApp = 60
        , StoppedApp = 70
        , Message = 100
        ,NewWord = 101
    }
}
