/*
 * Checks the screens around play. These are the stage select fading into the title, starting and
 * continuing a game, and the reset dialog. They also include the sound and link options, labels
 * and the policy link that follow the language, the ad on the way home, the back key and the
 * review dialog. Each test runs in its own Play and reads active objects, sprites, texts, the
 * audio mixer and the log of sounds, opened links and ads.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

/// <summary>Stage select, title, options, language, going back to the title and the review.</summary>
public class TitleTests
{
    [Fact]
    public void StageSelectFadesInThenFadesOutIntoTheGame()
    {
        using (var play = new Play(scene: 0))
        {
            // Fader alpha below 1 right after loading shows the fade-in is running. 0.6 seconds
            // later the fader is switched off.
            Assert.True(play.Find("ScreenFader/Fader").GetComponent<CanvasGroup>().alpha < 1);
            play.Wait(0.6f);
            Assert.False(play.Active("ScreenFader/Fader"));

            // Choosing a stage turns the fader on again. After its fade, the StageSelect object is
            // gone and the title is active.
            play.Tap("StageSelect/Stage1");
            Assert.True(play.Active("ScreenFader/Fader"));
            play.Wait(0.6f);

            Assert.Null(Player.Find("StageSelect"));
            Assert.True(play.Active("Title"));
        }
    }

    [Fact]
    public void NewGameOpensTheGameTheFirstTime()
    {
        using (var play = new Play())
        {
            play.Wait(0.6f);
            // With no progress saved yet, Start opens the game directly, without the reset dialog.
            play.Tap("Title/Start");

            Assert.True(play.Active("Game/Rooms/Room01"));
            Assert.False(play.Active("Title"));
        }
    }

    [Fact]
    public void NewGameLaterAsksFirstNoClosesAndYesWipesTheProgress()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.START);
            play.Tap("Game/UI/Home");

            // Once a game has been started, Start asks before wiping anything. No keeps START,
            // while Yes clears it and leaves the first slot's icon image disabled.
            play.Tap("Title/Start");
            Assert.True(play.Active("Title/ResetDialog"));
            play.Tap("Title/ResetDialog/No");
            Assert.False(play.Active("Title/ResetDialog"));
            Assert.True(DataManager.Instance.GotItem(ItemTypes.START));

            play.Tap("Title/Start");
            play.Tap("Title/ResetDialog/Yes");
            Assert.True(play.Active("Game"));
            Assert.False(DataManager.Instance.GotItem(ItemTypes.START));
            Assert.False(play.Find("Game/UI/Items/Item1/Icon").GetComponent<Image>().enabled);
        }
    }

    [Fact]
    public void ContinueOpensTheGameWithTheSavedInventoryAndRooms()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Tap("Game/UI/Right");
            play.Tap("Game/Rooms/Room02/Twig");
            play.Wait(0.5f);

            // Load reloads from the save, and the title gets 0.6 seconds before Continue is
            // tapped.
            play.Load();
            play.Wait(0.6f);
            play.Tap("Title/Continue");
            play.Tap("Game/UI/Right");

            Assert.Equal("Item.START", play.Sprite("Game/UI/Items/Item1/Icon"));
            Assert.Equal("Room02.after", play.Sprite("Game/Rooms/Room02"));
            Assert.False(play.Active("Game/Rooms/Room02/Twig"));
        }
    }

    [Fact]
    public void OptionsSwitchTheSoundOffForGoodAndOpenTheLinks()
    {
        using (var play = new Play())
        {
            play.Tap("Title/Options");
            // One Sound tap turns the sound off for good. The button click is logged at -80 dB,
            // and after Load the se volume still reads -80 dB with the off sprite showing.
            play.Tap("Title/OptionDialog/Sound");
            play.Tap("Title/OptionDialog/Policy");
            play.Tap("Title/OptionDialog/OtherApps");
            play.Tap("Title/OptionDialog/Close");
            Assert.False(play.Active("Title/OptionDialog"));
            Assert.Contains("AudioSource.Play: se.Button at -80 dB", play.Log);
            Assert.Contains("Application.OpenURL: http://studio.example/en/game-privacy-policy", play.Log);
            Assert.Contains("Application.OpenURL: http://play.google.com/store/apps/dev?id=0000000000000000000", play.Log);

            play.Load();
            play.Tap("Title/Options");
            play.Wait(0.1f);

            var mixer = Play.Field<AudioMixer>(AudioManager.Instance, "audioMixer");
            Assert.True(mixer.GetFloat("seVolume", out float volume));
            Assert.Equal(-80, volume);
            Assert.Equal("Sound.off", play.Sprite("Title/OptionDialog/Sound"));
        }
    }

    [Fact]
    public void SoundSwitchesBackOnAndThePolicyFollowsTheLanguage()
    {
        using (var play = new Play(language: "ja_JP.UTF-8"))
        {
            play.Tap("Title/Options");
            // Two Sound taps switch the sound back on, leaving bgm at 0 dB. The Japanese locale
            // makes the policy link use its ja path.
            play.Tap("Title/OptionDialog/Sound");
            play.Tap("Title/OptionDialog/Sound");
            play.Tap("Title/OptionDialog/Policy");

            var mixer = Play.Field<AudioMixer>(AudioManager.Instance, "audioMixer");
            Assert.True(mixer.GetFloat("bgmVolume", out float volume));
            Assert.Equal(0, volume);
            Assert.Equal("Sound.on", play.Sprite("Title/OptionDialog/Sound"));
            Assert.Contains("Application.OpenURL: http://studio.example/ja/game-privacy-policy", play.Log);
        }
    }

    [Fact]
    public void LabelsAreJapaneseWhenTheSystemLanguageIsJapanese()
    {
        using (var play = new Play(language: "ja_JP.UTF-8"))
        {
            // The locale passed to Play decides which language the title labels are drawn in.
            Assert.Equal("はじめから", play.Text("Title/Start"));
            Assert.Equal("脱出ゲーム", play.Text("Title/Name"));
        }
    }

    [Fact]
    public void HomeShowsAnInterstitialThenTheTitle()
    {
        using (var play = new Play())
        {
            play.NewGame();
            // Home logs an interstitial ad, and the title then replaces the game.
            play.Tap("Game/UI/Home");

            Assert.Contains("Ad: interstitial ca-app-pub-0000000000000000/2222222222 shown", play.Log);
            Assert.True(play.Active("Title"));
            Assert.False(play.Active("Game"));
        }
    }

    [Fact]
    public void TheBackKeyLeavesPlayForTheTitleAndQuitsFromTheTitle()
    {
        using (var play = new Play())
        {
            play.NewGame();
            // Escape during play goes to the title without quitting, and a second Escape from the
            // title quits.
            Player.Press(KeyCode.Escape);
            Assert.True(play.Active("Title"));
            Assert.False(Application.HasQuit);

            Player.Press(KeyCode.Escape);
            Assert.True(Application.HasQuit);
        }
    }

    [Fact]
    public void ReviewYesOpensTheStorePageAndNoCloses()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Tap("Game/UI/Review");
            // No only closes the review dialog, while Yes logs the store page being opened.
            play.Tap("Game/ReviewDialog/No");
            Assert.False(play.Active("Game/ReviewDialog"));

            play.Tap("Game/UI/Review");
            play.Tap("Game/ReviewDialog/Yes");
            Assert.Contains("Application.OpenURL: market://details?id=com.example.escaperoom", play.Log);
        }
    }
}
