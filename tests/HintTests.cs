using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Hints behind the rewarded video, and the ads' loading and showing.</summary>
public class HintTests
{
    private static void AskForAHint(Play play)
    {
        play.Tap("Game/UI/Hint");
        play.Tap("Game/HintDialog/Confirm/Yes");
    }

    [Fact]
    public void YesPlaysTheVideoThenShowsTheHintForTheProgress()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Tap("Game/UI/Hint");
            Assert.True(play.Active("Game/HintDialog/Confirm"));
            play.Tap("Game/HintDialog/Confirm/Yes");

            Assert.Contains("Ad: rewarded video ca-app-pub-0000000000000000/3333333333 shown to the end", play.Log);
            Assert.Equal("Examine the road.", play.Text("Game/HintDialog/Hint/Text"));
            Assert.False(play.Active("Game/HintDialog/Hint/AnswerButton"));
            Assert.Equal(0, play.Find("Game/HintDialog/Hint/Close").transform.localPosition.x);
            play.Tap("Game/HintDialog/Hint/Close");
            Assert.False(play.Active("Game/HintDialog"));
        }
    }

    [Fact]
    public void AHintWithAnAnswerShowsTheAnswerOnTapInTheSystemLanguage()
    {
        using (var play = new Play(language: "ja_JP.UTF-8"))
        {
            play.NewGame();
            play.Give(ItemTypes.START);
            AskForAHint(play);

            Assert.Equal("花をよく見てみよう", play.Text("Game/HintDialog/Hint/Text"));
            Assert.False(play.Active("Game/HintDialog/Hint/Answer"));
            Assert.Equal(180, play.Find("Game/HintDialog/Hint/Close").transform.localPosition.x);
            play.Tap("Game/HintDialog/Hint/AnswerButton");
            Assert.Equal("クモの巣の近くの箱に花の色を入力しよう", play.Text("Game/HintDialog/Hint/Answer"));
            Assert.True(play.Active("Game/HintDialog/Hint/Answer"));
        }
    }

    [Fact]
    public void TheLastHintsFollowTheDoorFlag()
    {
        using (var play = new Play())
        {
            play.NewGame();
            for (var item = ItemTypes.START; item <= ItemTypes.Item033; item++)
            {
                DataManager.Instance.SaveItemStatus(item, ItemStatus.Used);
            }
            play.Clear(LogicFlags.LogicFlag005, LogicFlags.LogicFlag006, LogicFlags.LogicFlag013);
            AskForAHint(play);
            Assert.Equal("Talk to the beaver fishing.", play.Text("Game/HintDialog/Hint/Text"));

            play.Tap("Game/HintDialog/Hint/Close");
            play.Clear(LogicFlags.LogicFlag022);
            AskForAHint(play);
            Assert.Equal("Meet a child.", play.Text("Game/HintDialog/Hint/Text"));
        }
    }

    [Fact]
    public void NoClosesTheDialogWithoutAnAd()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Tap("Game/UI/Hint");
            play.Tap("Game/HintDialog/Confirm/No");

            Assert.False(play.Active("Game/HintDialog"));
            Assert.DoesNotContain("Ad: rewarded video", play.Log);
        }
    }

    [Fact]
    public void OfflineTheHintImageHidesAndAFailedVideoShowsTheErrorWithoutAnswer()
    {
        using (var play = new Play())
        {
            Application.internetReachability = NetworkReachability.NotReachable;
            play.Load();
            play.NewGame();
            play.Give(ItemTypes.START);
            Assert.False(play.Find("Game/UI/Hint/Movie").GetComponent<Image>().enabled);
            AskForAHint(play);

            Assert.Equal("Failed to show help.", play.Text("Game/HintDialog/Hint/Text"));
            Assert.False(play.Active("Game/HintDialog/Hint/AnswerButton"));
        }
    }

    [Fact]
    public void AFailedLoadIsRetriedWithinFiveSecondsOnceTheNetworkIsBack()
    {
        using (var play = new Play())
        {
            Application.internetReachability = NetworkReachability.NotReachable;
            int start = play.Log.Length;
            play.Load();
            play.Wait(6);
            Assert.Equal(2, play.Log.Substring(start).Split("Ad: banner ca-app-pub-0000000000000000/1111111111 failed to load").Length - 1);
            Assert.DoesNotContain("shown at the bottom", play.Log.Substring(start));

            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            play.Wait(5);
            Assert.Contains("Ad: banner ca-app-pub-0000000000000000/1111111111 shown at the bottom", play.Log.Substring(start));
            play.NewGame();
            AskForAHint(play);
            Assert.Equal("Examine the road.", play.Text("Game/HintDialog/Hint/Text"));
        }
    }

    [Fact]
    public void WithNoInterstitialLoadedHomeGoesStraightToTheTitle()
    {
        using (var play = new Play())
        {
            Application.internetReachability = NetworkReachability.NotReachable;
            play.Load();
            play.NewGame();
            play.Tap("Game/UI/Home");

            Assert.True(play.Active("Title"));
            Assert.DoesNotContain("Ad: interstitial ca-app-pub-0000000000000000/2222222222 shown", play.Log);
        }
    }
}
