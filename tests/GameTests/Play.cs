using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    /// <summary>
    /// Plays the game through host/ as a player would, on a save folder of its own.
    /// </summary>
    public sealed class Play : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;

        public string SaveFolder { get; }

        public Play()
        {
            SaveFolder = Path.Combine(Path.GetTempPath(), "gametests-" + Guid.NewGuid().ToString("N"));
            Console.SetOut(output);
            Program.Start(SaveFolder);
        }

        public string Output
        {
            get { return output.ToString(); }
        }

        // Runs the commands; returns what they printed.
        public string Run(params string[] commands)
        {
            int from = output.GetStringBuilder().Length;
            foreach (string command in commands)
            {
                Program.Execute(command);
            }
            return output.ToString().Substring(from);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            try
            {
                Directory.Delete(SaveFolder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
