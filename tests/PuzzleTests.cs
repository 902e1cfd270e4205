using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The dial, placement and order puzzles.</summary>
public class PuzzleTests
{
    private const string Dials = "Game/Rooms/Room04_01_01/Dials/";

    /// <summary>Taps each dial so many times, in the order colour, picture, arrow, letter, size, slider.</summary>
    private static void Turn(Play play, params int[] taps)
    {
        var names = new[] { "Colour", "Picture", "Arrow", "Letter", "Size", "Slider" };
        for (int i = 0; i < names.Length; i++)
        {
            for (int n = 0; n < taps[i]; n++)
            {
                play.Tap(Dials + names[i]);
            }
        }
    }

    private static Play AtTheDials()
    {
        var play = new Play();
        play.NewGame();
        play.Enter("Room04_01_01");
        return play;
    }

    [Fact]
    public void TheRightDialsWithTheirNeedsMetOpenTheBox()
    {
        using (var play = AtTheDials())
        {
            DataManager.Instance.SaveItemStatus(ItemTypes.START, ItemStatus.Used);
            Turn(play, 2, 1, 3, 2, 1, 2);
            play.Tap(Dials + "Check");

            Assert.Contains("AudioSource.Play: se.Correct", play.Log);
            Assert.True(DataManager.Instance.IsClearFlag(LogicFlags.START));
            Assert.False(play.Active("Game/Rooms/Room04_01_01/Dials"));
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room04_01_02/NailPuller"));
        }
    }

    [Fact]
    public void EachDialKindShowsItsStateAndWraps()
    {
        using (var play = AtTheDials())
        {
            Turn(play, 2, 1, 1, 3, 2, 1);

            Assert.Equal(new Color(0, 0, 1), play.Find(Dials + "Colour").GetComponent<Image>().color);
            Assert.Equal("Picture.bird", play.Sprite(Dials + "Picture"));
            Assert.Equal(new Vector3(0, 0, 90), play.Find(Dials + "Arrow/Needle").transform.rotation.eulerAngles);
            Assert.Equal("D", play.Text(Dials + "Letter"));
            Assert.Equal(new Vector3(2, 2, 1), play.Find(Dials + "Size/Ball").transform.localScale);
            Assert.Equal(new Vector3(0, 40, 0), play.Find(Dials + "Slider/Knob").transform.localPosition);

            Turn(play, 2, 0, 0, 1, 1, 0);
            Assert.Equal(new Color(1, 0, 0), play.Find(Dials + "Colour").GetComponent<Image>().color);
            Assert.Equal("A", play.Text(Dials + "Letter"));
            Assert.Equal(Vector3.one, play.Find(Dials + "Size/Ball").transform.localScale);
        }
    }

    [Fact]
    public void TheCheckWantsTheItemUsedThenTheFlagThenTheDials()
    {
        using (var play = AtTheDials())
        {
            Turn(play, 2, 1, 3, 2, 1, 2);
            play.Tap(Dials + "Check");
            Assert.False(DataManager.Instance.IsClearFlag(LogicFlags.START));

            DataManager.Instance.SaveItemStatus(ItemTypes.START, ItemStatus.Used);
            DataManager.Instance.SaveFlagStatus(LogicFlags.LogicFlag025, LogicStatus.None);
            play.Tap(Dials + "Check");
            Assert.False(DataManager.Instance.IsClearFlag(LogicFlags.START));

            play.Clear(LogicFlags.LogicFlag025);
            play.Tap(Dials + "Slider");
            play.Tap(Dials + "Check");
            Assert.False(DataManager.Instance.IsClearFlag(LogicFlags.START));
            Assert.Equal(3, play.Log.Split("se.Incorrect").Length - 1);
            Assert.True(play.Active("Game/Rooms/Room04_01_01/Dials"));
        }
    }

    [Fact]
    public void DialsAreResetOncePerPlay()
    {
        using (var play = AtTheDials())
        {
            Turn(play, 1, 0, 0, 0, 0, 0);
            play.Tap("Game/UI/Down");
            play.Tap("Game/Rooms/Room04_01/Dials");
            Assert.Equal(new Color(0, 1, 0), play.Find(Dials + "Colour").GetComponent<Image>().color);

            play.Tap("Game/UI/Home");
            play.Tap("Title/Continue");
            play.Enter("Room04_01_01");
            Assert.Equal(new Color(1, 0, 0), play.Find(Dials + "Colour").GetComponent<Image>().color);
        }
    }

    [Fact]
    public void PlatesTakeTheSelectedFoodsAndSolveWhenEachHoldsItsAnswer()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item010, ItemTypes.Item011, ItemTypes.Item016);
            play.Enter("Room08_01_01");
            play.Use(ItemTypes.Item010, "Game/Rooms/Room08_01_01/Plate1");
            Assert.Equal("Placed.Item010", play.Sprite("Game/Rooms/Room08_01_01/Plate1/Item"));
            Assert.False(DataManager.Instance.BelongItem(ItemTypes.Item010));
            play.Use(ItemTypes.Item011, "Game/Rooms/Room08_01_01/Plate2");
            play.Use(ItemTypes.Item016, "Game/Rooms/Room08_01_01/Plate3");

            Assert.True(DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag014));
            Assert.Contains("AudioSource.Play: se.Correct", play.Log);
            play.Wait(1);
            Assert.False(play.Active("Game/Rooms/Room08_01_01/Plate1"));
            play.Tap("Game/Rooms/Room08_01_01/Key");
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item014));
            Assert.Equal("Room08_01_01.after", play.Sprite("Game/Rooms/Room08_01_01"));
        }
    }

    [Fact]
    public void APlateSwapsItsItemAndRefusesOneNotInTheAnswers()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item010, ItemTypes.Item011, ItemTypes.Item002);
            play.Enter("Room08_01_01");
            play.Use(ItemTypes.Item002, "Game/Rooms/Room08_01_01/Plate1");
            Assert.False(play.Active("Game/Rooms/Room08_01_01/Plate1/Item"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item002));

            play.Use(ItemTypes.Item010, "Game/Rooms/Room08_01_01/Plate1");
            play.Use(ItemTypes.Item011, "Game/Rooms/Room08_01_01/Plate1");
            Assert.Equal("Placed.Item011", play.Sprite("Game/Rooms/Room08_01_01/Plate1/Item"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item010));

            play.Tap("Game/Rooms/Room08_01_01/Plate1");
            Assert.False(play.Active("Game/Rooms/Room08_01_01/Plate1/Item"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item011));
        }
    }

    [Fact]
    public void SolvedPlatesGiveAnItemToTakeOrMoveOn()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item018, ItemTypes.Item019);
            play.Enter("Room18");
            Assert.False(play.Active("Game/Rooms/Room18/Lever"));
            play.Use(ItemTypes.Item018, "Game/Rooms/Room18/Plate1");
            play.Use(ItemTypes.Item019, "Game/Rooms/Room18/Plate2");
            play.Wait(1);
            play.Tap("Game/Rooms/Room18/Lever");
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item005));

            play.Give(ItemTypes.Item023, ItemTypes.Item009);
            play.Enter("Room18_02");
            play.Use(ItemTypes.Item023, "Game/Rooms/Room18_02/Plate1");
            play.Use(ItemTypes.Item009, "Game/Rooms/Room18_02/Plate2");
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room18_01"));
        }
    }

    [Fact]
    public void TheRightOrderTurnsTheCirclesGreenAndMovesOn()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Clear(LogicFlags.START);
            play.Enter("Room10");
            foreach (var button in new[] { "Left", "Right", "Right", "Left" })
            {
                play.Tap("Game/Rooms/Room10/Fence/" + button);
            }
            Assert.Equal(new Color(0, 1, 0), play.Find("Game/Rooms/Room10/Fence/Circle4").GetComponent<Image>().color);
            play.Tap("Game/Rooms/Room10/Fence/Bell");

            Assert.True(DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag011));
            Assert.False(play.Active("Game/Rooms/Room10/Fence"));
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room10_01"));
        }
    }

    [Fact]
    public void TheOrderStartsOverWhenFullAndAWrongAnswerResetsIt()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Enter("Room10");
            foreach (var button in new[] { "Left", "Right", "Right", "Left" })
            {
                play.Tap("Game/Rooms/Room10/Fence/" + button);
            }
            play.Tap("Game/Rooms/Room10/Fence/Bell");
            Assert.False(DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag011));
            Assert.Equal(new Color(1, 0, 0), play.Find("Game/Rooms/Room10/Fence/Circle1").GetComponent<Image>().color);

            play.Clear(LogicFlags.START);
            foreach (var button in new[] { "Right", "Right", "Right", "Right", "Left", "Right", "Right", "Left" })
            {
                play.Tap("Game/Rooms/Room10/Fence/" + button);
            }
            play.Tap("Game/Rooms/Room10/Fence/Bell");
            Assert.True(DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag011));
        }
    }
}
