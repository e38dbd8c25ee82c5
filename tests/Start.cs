using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Tests
{
    /// <summary>
    /// Runs the start as a user does, a new process each time, with the commands on its standard
    /// input, and returns what it printed.
    /// </summary>
    public static class Start
    {
        public static string Run(string commands, string playerPrefsFile = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            info.Environment.Remove("PLAYERPREFS_FILE");
            if (playerPrefsFile != null)
            {
                info.Environment["PLAYERPREFS_FILE"] = playerPrefsFile;
            }
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Write(commands);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// The printed lines that start, after their indent, with the given text, trimmed.
        /// </summary>
        public static string[] Lines(string output, string start)
        {
            return output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(start)).ToArray();
        }

        public static string Clicks(string button, int count)
        {
            return string.Concat(Enumerable.Repeat("send \"" + button + "\" OnClick\n", count));
        }

        /// <summary>
        /// The first printed line that starts, after its indent, with the given text.
        /// </summary>
        public static string Line(string output, string start)
        {
            foreach (string line in output.Split('\n'))
            {
                if (line.TrimStart().StartsWith(start))
                {
                    return line.Trim();
                }
            }
            return null;
        }
    }
}
