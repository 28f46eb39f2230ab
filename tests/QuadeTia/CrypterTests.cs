/*
 * Checks that Crypter gets data back after encrypting it. Text goes through the shared
 * Crypter.Default and file bytes through a pass-phrase instance. The tests also cover how
 * ConsoleOutput and FileOutput pick a command by name, and that a different key does not recover
 * the plaintext. Each test makes its own temp files with Path.GetTempFileName, so the tests share
 * only Crypter.Default.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using QuadeTia.Core.Security;
using Xunit;

namespace Tests.QuadeTia
{
    public class CrypterTests
    {
        [Fact]
        public void TextAndFilesComeBackAfterEncryption()
        {
            var text = "আমি বাংলায় গান গাই";
            var cipher = Crypter.Default.Encrypt(text);
            Assert.NotEqual(text, cipher);
            Assert.Equal(text, Crypter.Default.Decrypt(cipher));
            // This passes only if HashKey yields DefaultKey in the form the default instance
            // encrypts it.
            Assert.Equal(Crypter.DefaultKey, Crypter.Default.Decrypt(Crypter.HashKey()));

            var crypter = new Crypter("secret");
            var source = Path.GetTempFileName();
            var locked = Path.GetTempFileName();
            var back = Path.GetTempFileName();
            // Seventeen bytes, including 0 and 255, so the file round trip is not limited to a
            // short or printable input.
            var bytes = new byte[] { 0, 1, 2, 250, 255, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 };
            File.WriteAllBytes(source, bytes);
            // Both targets are pre-filled with 100 bytes, more than the source. The final equality
            // check therefore passes only if DecryptFile leaves no stale trailing bytes behind.
            File.WriteAllBytes(locked, new byte[100]);
            File.WriteAllBytes(back, new byte[100]);
            crypter.EncryptFile(source, locked);
            crypter.DecryptFile(locked, back);
            Assert.NotEqual(bytes, File.ReadAllBytes(locked));
            Assert.Equal(bytes, File.ReadAllBytes(back));
        }

        [Fact]
        public void CommandsRunEncryptOrDecryptAndRejectOthers()
        {
            // A pass phrase longer than thirty-two characters, so keys of that length must be
            // accepted.
            var crypter = new Crypter("a pass phrase longer than thirty-two characters");
            // "e" here and "decrypt" on the next line both work, so the short and long command
            // names reach the same operations.
            var cipher = crypter.ConsoleOutput("e", "plain");
            Assert.Equal("plain", crypter.ConsoleOutput("decrypt", cipher));
            // Assert.Throws matches the exact type, so an unknown command must raise a plain
            // Exception.
            Assert.Throws<Exception>(() => crypter.ConsoleOutput("x", "plain"));

            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            File.WriteAllText(input, "file text");
            // FileOutput returns the encrypted text and also writes that same text to the output
            // path.
            var encrypted = crypter.FileOutput("encrypt", input, output);
            Assert.Equal(encrypted, File.ReadAllText(output));
            // Decrypting back into the input path overwrites the original file, and the plain text
            // is returned as well.
            Assert.Equal("file text", crypter.FileOutput("d", output, input));
            Assert.Equal("file text", File.ReadAllText(input));
            Assert.Throws<Exception>(() => crypter.FileOutput("x", input, output));
            // An empty input path is rejected with a plain Exception rather than read.
            Assert.Throws<Exception>(() => crypter.FileOutput("e", "", output));
        }

        [Fact]
        public void AWrongKeyDoesNotGiveTheTextBack()
        {
            var cipher = new Crypter("right key").Encrypt("the secret text");
            string back = null;
            // A wrong key may either throw CryptographicException or return other text. Both
            // outcomes pass: on a throw, back stays null.
            try
            {
                back = new Crypter("wrong key").Decrypt(cipher);
            }
            catch (CryptographicException)
            {
            }
            Assert.NotEqual("the secret text", back);
        }
    }
}
