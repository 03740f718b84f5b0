using UnityEngine;
using Xunit;

namespace GameTests
{
    public class TitleTests
    {
        [Fact]
        public void FreshStartReachesTheTitleWithOnlyNewGameOpen()
        {
            using (Play play = new Play())
            {
                play.Run("wait 3");
                TitleController title = Object.FindObjectOfType<TitleController>();
                Assert.Equal("Ver.2.0", title.VersionText.text);
                Assert.True(title.NewGameButton.interactable);
                Assert.False(title.ContinueButton.interactable);
            }
        }
    }
}
