// Issue: the start — logo, title screen, loading, menu scene.
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void LogoShowsTheDxEditionThenTheTitleScreen()
        {
            // The console is captured for the start and one engine step, which is when the edition
            // text is printed.
            string console = Play.Console(() => { Play.Start(); Engine.Step(); });
            Assert.Contains("电信", console);
            // Of the two logos, only Logo2 is present in this edition.
            Assert.True(Play.Find("Logo2") != null);
            Assert.Null(Play.Find("Logo1"));
            Host.Wait(2.5f);
            // After 2.5 s the Logo scene is still loaded; one more second brings up the title
            // buttons.
            Assert.Equal("Logo", Engine.loadedLevelName);
            Host.Wait(1f);
            string shown = Host.Show();
            Assert.Contains("OkBtn", shown);
            Assert.Contains("GDBtn", shown);
        }

        [Fact]
        public void OkShowsTheLoadingScreenThenTheMenu()
        {
            Play.Start();
            Host.Wait(3.5f);
            Host.Click("OkBtn");
            // Clicking OK removes the button and turns on the background fade.
            Assert.Null(Play.Find("OkBtn"));
            Assert.True(Object.FindObjectOfType<LoadUIManager>().BJ_Alpha.enabled);
            Host.Wait(1f);
            UILoading loading = Object.FindObjectOfType<UILoading>();
            Assert.True(loading.gameObject.activeSelf);
            Assert.StartsWith("Loading...", loading.Loading.text);
            Assert.False(string.IsNullOrEmpty(loading.Icon.spriteName));
            // The loading bar's length is sampled twice, half a second apart, and must grow.
            float first = loading.LoadLength;
            Host.Wait(0.5f);
            Assert.True(loading.LoadLength > first);
            Play.WaitForScene("UI");
        }

        [Fact]
        public void TitleMusicFollowsTheSavedSetting()
        {
            string save = Play.Start();
            Host.Wait(3.5f);
            // A first start stores "YES" for IsPlay, and the title music plays.
            Assert.Equal("YES", PlayerPrefs.GetString("IsPlay"));
            Assert.True(Object.FindObjectOfType<LoadUIManager>().MainmenuAudioClip.isPlaying);
            PlayerPrefs.SetString("IsPlay", "NO");
            PlayerPrefs.Save();
            // Restarting from the same save with IsPlay set to "NO" leaves the music silent.
            Play.Start(save);
            Host.Wait(3.5f);
            Assert.False(Object.FindObjectOfType<LoadUIManager>().MainmenuAudioClip.isPlaying);
        }

        [Fact]
        public void MoreGamesReachesTheActivity()
        {
            Play.Start();
            Host.Wait(3.5f);
            string console = Play.Console(() => Host.Click("GDBtn"));
            // The more-games click prints "no app store" to the console.
            Assert.Contains("no app store", console);
        }
    }
}
