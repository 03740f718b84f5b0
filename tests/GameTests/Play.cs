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

        // A new game played from the title to S4_Main: consent, school name and prefecture,
        // the opening skipped, the drawn squad taken with its first row as the star.
        public string NewGame()
        {
            return Run("wait 3",
                "call TitleController.OnClick_InitialNextButton",
                "call TitleController.OnClick_AgreeButton",
                "wait 1",
                "call TitleController.OnClick_NewGameButton",
                "call TitleController.OnClick_InitialPanelYesButton",
                "wait 1",
                "type SchoolEditController/SchoolName 甲子園",
                "call ComboBox.set_SelectedIndex 13",
                "call SchoolEditController.OnClick_OKButton",
                "wait 1",
                "call OpeningController.OnClick_SkipButton",
                "wait 1",
                "call DefaultMemberController.OnClick_StartWithThisMemberButton",
                "call MemberFieldController.OnClick_Member 1",
                "call DefaultMemberController.OnClick_YesButton",
                "wait 1");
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
