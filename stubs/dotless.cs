// Stand-in for dotless, which no registry here serves: inlines each @import, then has lessc compile.
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace dotless.Core.Input
{
    public interface IFileReader
    {
        string GetFileContents(string fileName);
    }
}

namespace dotless.Core.configuration
{
    public class DotlessConfiguration
    {
        public bool MinifyOutput, ImportAllFilesAsLess, CacheEnabled;
        public Type LessSource;
    }
}

namespace dotless.Core
{
    public static class Less
    {
        /// <summary>
        /// This stub ignores MinifyOutput, CacheEnabled and ImportAllFilesAsLess, whereas dotless
        /// minifies its output when MinifyOutput is set.
        /// </summary>
        public static string Parse(string source, configuration.DotlessConfiguration config)
        {
            var reader = (Input.IFileReader)Activator.CreateInstance(config.LessSource);
            string Inline(string less) => Regex.Replace(less, "@import \"(.+?)\";", m => Inline(reader.GetFileContents(m.Groups[1].Value)));
            var lessc = Process.Start(new ProcessStartInfo("lessc", "-") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
            lessc.StandardInput.Write(Inline(source));
            lessc.StandardInput.Close();
            string css = lessc.StandardOutput.ReadToEnd();
            lessc.WaitForExit();
            if (lessc.ExitCode != 0) throw new Exception(lessc.StandardError.ReadToEnd());
            return css;
        }
    }
}
