using System;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The engine's part: loads the scene, starts the player loop, then runs the commands of the
    /// file given as argument, or of standard input, one a line.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Debug.LogHandler = Commands.Print;

            Scene.Build();

            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                Commands.Print("> " + line);
                try
                {
                    Commands.Run(line);
                }
                catch (Exception e)
                {
                    Commands.Print("error: " + e.Message);
                }
            }
            Commands.Print(null);
            // The engine writes PlayerPrefs when the application quits.
            PlayerPrefs.Save();
        }
    }
}
