using DorreLia.Logic;
using System.IO;
using Xunit;

namespace DorreLia.Tests.Program
{
    public class EncryptionTests
    {
        [Fact]
        public void WhatOneKeyEncryptsItDecryptsAndAnotherKeyCannot()
        {
            string file = Path.GetTempFileName();
            // The text holds a line break and an ampersand, so the round trip is checked on more
            // than letters.
            new Encryption("E1school").EncryptTextToFile("Essay 1: the answer & more\r\n", file);

            Assert.NotEqual("Essay 1: the answer & more\r\n", File.ReadAllText(file));
            Assert.Equal("Essay 1: the answer & more\r\n", new Decryption("E1school").DecryptTextFromFile(file));
            // A wrong key yields this fixed text rather than an exception.
            Assert.Equal("UNABLE TO DECRYPT", new Decryption("E1other").DecryptTextFromFile(file));

            // Text encrypted to memory must decrypt from a string with the same key.
            string inMemory = new Encryption("key").EncryptTextToMemory("settings");
            Assert.Equal("settings", new Decryption("key").DecryptTextFromString(inMemory));
        }
    }
}
