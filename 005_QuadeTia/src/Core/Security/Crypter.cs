/*
 * Wraps a Cryptography helper for string and file encryption, using a passphrase normalised to 32
 * characters and a fixed static IV. Each operation builds a new Cryptography from these two
 * values. The command-style methods choose encrypt for "e" or "encrypt" and decrypt for "d" or
 * "decrypt". A default key is rebuilt from a stored int array, and Default lazily creates one
 * shared instance that uses it.
 */
using System.IO;
using System.Linq;

namespace QuadeTia.Core.Security
{
    public class Crypter
    {
        /// <summary>
        /// Each character code c is stored as 3c − 1, and DefaultKey reverses this with (x + 1) /
        /// 3. For example, a code of 65 is stored as 194 and restored to 65.
        /// </summary>
        public  static int[] RandomGenerator = "DEFAULT-KEY-PLACEHOLDER".Select((c) => c * 3 - 1).ToArray();
        public static string DefaultKey {
            get {
                return new string(RandomGenerator.Select((x) => (x + 1) / 3).Select((x) => ((char)x)).ToArray());
            }
        }

        string passPhrase = "12345678901234567890123456789012";
        private static Crypter crpt;
        private static string iv = "1234567890123456";
        /// <summary>
        /// Encrypts the default key, using that same key as the passphrase.
        /// </summary>
        public static string HashKey()
        {
            var crp = new Crypter(DefaultKey);
            return crp.Encrypt(DefaultKey);
        }

        public Crypter(string pass)
        {
            // Normalises the passphrase to exactly 32 characters. "secret" gets 26 '=' characters
            // appended, and a 40-character value keeps only its first 32. A null pass throws when
            // Length is read.
            if (pass.Length < 32)
            {
                pass = pass.PadRight(32, '=');
            }

            if (pass.Length > 32)
            {
                pass = pass.Substring(0, 32);
            }
            passPhrase = pass;
        }

        public string ConsoleOutput(string command, string encryptString)
        {
            if (command == "e" || command == "encrypt")
            {
                return Encrypt(encryptString);
            }
            else if (command == "d" || command == "decrypt")
            {
                return Decrypt(encryptString);
            }
            throw new System.Exception("Bad command or source string is missing.");
        }
        /// <summary>
        /// Both paths are checked before the input is read, but an unknown command throws only
        /// after the input file has been read. The output file is overwritten with the result,
        /// which is also returned.
        /// </summary>
        public string FileOutput(string command, string inputfile, string outputfile)
        {
            string results = "working...";
            if (string.IsNullOrEmpty(inputfile) || string.IsNullOrEmpty(outputfile))
            {
                throw new System.Exception("Bad command or source string is missing.");
            }
            var txt = File.ReadAllText(inputfile);
            if (command == "e" || command == "encrypt")
            {
                results = Encrypt(txt);
                File.WriteAllText(outputfile, results);
            }
            else if (command == "d" || command == "decrypt")
            {
                results = Decrypt(txt);
                File.WriteAllText(outputfile, results);
            }
            else
            {
                throw new System.Exception("Bad command or source string is missing.");
            }

            return results;
        }

        /// <summary>
        /// File.Create truncates an existing output file. Both streams are closed whether the call
        /// returns or throws.
        /// </summary>
        public void EncryptFile(string sourcefile, string outputfile)
        {
            var crpt = new Cryptography(passPhrase, iv);
           
            using (Stream sourceStream = File.OpenRead(sourcefile))
            {
                using (Stream destinationStream = File.Create(outputfile))
                {
                    crpt.EncryptStream(sourceStream, destinationStream);
                }
            }
        }

        public void DecryptFile(string sourcefile, string outputfile)
        {
          
            var crpt = new Cryptography(passPhrase, iv);
          
            using (Stream sourceStream = File.OpenRead(sourcefile))
            {
                using (Stream destinationStream = File.Create(outputfile))
                {
                    crpt.DecryptStream(sourceStream, destinationStream);
                }
            }
        }

        public string Encrypt(string stringInQuestion)
        {
            var crp = new Cryptography(passPhrase, iv);
            string Output = crp.Encrypt(stringInQuestion);
            return Output;
        }

        public string Decrypt(string stringInQuestion)
        {
            var crp = new Cryptography(passPhrase, iv);
            string Output = crp.Decrypt(stringInQuestion);
            return Output;
        }

        /// <summary>
        /// Created once from DefaultKey on first access. Later changes to RandomGenerator do not
        /// affect this cached instance.
        /// </summary>
        public static Crypter Default {
            get{
                if (crpt == null)
                {
                    crpt = new Crypter(DefaultKey);
                }
                return crpt;
            }
        }
    }

}
