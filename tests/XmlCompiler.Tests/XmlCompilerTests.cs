/*
 * Tests that Compile writes a four-byte length in the chosen byte order followed by the input, and
 * that failures throw with a reason.
 */
using System;
using System.IO;
using Xunit;

namespace XmlCompiler.Tests
{
    public class XmlCompilerTests
    {
        /// <summary>
        /// Climbs five directories up from the test output folder to the stubs folder.
        /// </summary>
        static readonly string Stub = Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/xmlcompiler");

        static byte[] Compile(string xml, Endianness endianness)
        {
            string inputFile = Path.GetTempFileName(), outputFile = Path.GetTempFileName();
            File.WriteAllText(inputFile, xml);
            XmlCompiler.Compile(Stub, inputFile, outputFile, endianness);
            return File.ReadAllBytes(outputFile);
        }

        [Fact]
        public void WritesLengthInByteOrderThenInput()
        {
            // For "<a/>", the length 4 comes first as 4,0,0,0 in little-endian order, followed by
            // the four input bytes.
            Assert.Equal(new byte[] { 4, 0, 0, 0, 60, 97, 47, 62 }, Compile("<a/>", Endianness.Little));
            byte[] big = { 0, 0, 0, 4, 60, 97, 47, 62 };
            Assert.Equal(big, Compile("<a/>", Endianness.Big));
            // Default gives the same big-endian bytes as Big.
            Assert.Equal(big, Compile("<a/>", Endianness.Default));
        }

        [Fact]
        public void FailsWithReason()
        {
            // An unclosed element makes compilation fail.
            Exception ex = Assert.Throws<Exception>(() => Compile("<a>", Endianness.Big));
            Assert.StartsWith("Xml compiler failed. Reason: no element found", ex.Message);
            // A nonexistent compiler path fails with the same message prefix.
            ex = Assert.Throws<Exception>(() => XmlCompiler.Compile(Stub + ".missing", "in.xml", "out.bin", Endianness.Big));
            Assert.StartsWith("Xml compiler failed. Reason: ", ex.Message);
        }
    }
}
