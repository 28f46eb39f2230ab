/*
 * Holds one shared set of Bengali sign strings that layout code reads by field name. CURRENCY is
 * the only entry with no value of its own, and it stays null until something sets it.
 */
namespace ZaldaRo.WindowsKeyMapper.Models
{
    /// <summary>
    /// The Bengali signs the layout tables name; CURRENCY is set from the layout.
    /// </summary>
    public class BanglaKeys
    {
        /// <summary>
        /// Every reader gets this same object, so a change to any public field or to CURRENCY is
        /// seen everywhere.
        /// </summary>
        public static BanglaKeys Instance { get; } = new BanglaKeys();

        public string KA = "া";
        public string KI = "ি";
        public string KII = "ী";
        public string KU = "ু";
        public string KUU = "ূ";
        public string KE = "ে";
        public string KEI = "ৈ";
        public string KO = "ো";
        public string KOU = "ৌ";
        public string KRI = "ৃ";
        public string KNG = "ং";
        public string BISARGA = "ঃ";
        public string CHANDRABINDU = "ঁ";
        public string HASANT = "্";
        public string RUPEE = "₹";
        public string TAKA = "৳";
        public string CURRENCY { get; set; }
    }
}
