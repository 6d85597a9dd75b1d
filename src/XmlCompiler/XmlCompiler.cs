/*
 * Runs an external compiler executable as a child process to turn an input file into an output
 * file, passing the byte order as a command-line word. Compile builds the arguments, waits for the
 * process to exit, and turns a nonzero exit code or a launch failure into one exception carrying
 * the captured error output.
 */
using System;
using System.Diagnostics;

namespace XmlCompiler
{
    /// <summary>
    /// Xml compiler integration code. This requires an already compiled version of
    /// the xml compiler available.
    /// </summary>
    public class XmlCompiler
    {
        public static void Compile(string xmlCompilerPath, string inputFile, string outputFile, Endianness endianness)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = xmlCompilerPath;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardError = true;

                // Default is sent as big, the same word that Big sends.
                if (endianness == Endianness.Default)
                {
                    process.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" compile big", inputFile, outputFile);
                }
                else if (endianness == Endianness.Little)
                {
                    process.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" compile little", inputFile, outputFile);
                }
                else if (endianness == Endianness.Big)
                {
                    process.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" compile big", inputFile, outputFile);
                }

                process.Start();
                // Standard error is read to the end before waiting, because waiting first could
                // stall once the child fills the pipe buffer.
                string errorOut = process.StandardError.ReadToEnd();
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    // The child's error text becomes the message, which the catch below prefixes
                    // before rethrowing.
                    throw new Exception(errorOut);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Xml compiler failed. Reason: " + ex.Message, ex);
            }
        }
    }

    public enum Endianness
    {
        Little,
        Big,
        Default
    }
}
