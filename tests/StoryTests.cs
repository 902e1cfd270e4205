/*
 * Follows the game's story puzzles through the Play harness. These include the opening shown once,
 * the lid and dial room, and characters who accept an item only after being talked to. They also
 * include puzzles that need several items or two flags, and rooms whose picture tracks the latest
 * of several flags. Tests set up state directly with Give, Clear and DataManager instead of
 * playing earlier puzzles, then enter a room and check sprites, active objects and inventory. One
 * test loops over two flag states and builds a new Play for each.
 */
using Xunit;

/// <summary>The story rooms' own events.</summary>
public class StoryTests
{
    [Fact]
    public void TheOpeningIsShownOnce()
    {
        using (var play = new Play())
        {
            // The 0.6-second wait lets the title fade in before Start is tapped.
            play.Wait(0.6f);
            play.Tap("Title/Start");
            Assert.Equal("Room01.opening.1", play.Sprite("Game/Rooms/Room01"));
            // While the opening plays, both the UI and the Signpost are hidden. They return after
            // 1.5 seconds.
            Assert.False(play.Active("Game/UI") || play.Active("Game/Rooms/Room01/Signpost"));
            play.Wait(1.5f);
            Assert.Equal("Room01", play.Sprite("Game/Rooms/Room01"));
            Assert.True(play.Active("Game/UI") && play.Active("Game/Rooms/Room01/Signpost"));

            // Going home and then continuing must not replay the opening, so Room01 shows its
            // plain picture at once.
            play.Tap("Game/UI/Home");
            play.Tap("Title/Continue");
            Assert.Equal("Room01", play.Sprite("Game/Rooms/Room01"));
        }
    }

    [Fact]
    public void TheLidIsOpenWhenComingBackFromInsideAndShowsTheDialsUntilSolved()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Enter("Room04_01");
            Assert.Equal("Room04_01", play.Sprite("Game/Rooms/Room04_01"));
            Assert.True(play.Active("Game/Rooms/Room04_01/Lid"));
            // Tapping the closed Lid brings up the Dials.
            play.Tap("Game/Rooms/Room04_01/Lid");
            Assert.True(play.Active("Game/Rooms/Room04_01/Dials"));

            play.Tap("Game/Rooms/Room04_01/Dials");
            // With START cleared, leaving the dials through Down shows Room04_01 open, with Inside
            // in place of the Dials.
            play.Clear(LogicFlags.START);
            play.Tap("Game/UI/Down");
            Assert.Equal("Room04_01.open", play.Sprite("Game/Rooms/Room04_01"));
            Assert.False(play.Active("Game/Rooms/Room04_01/Dials"));
            Assert.True(play.Active("Game/Rooms/Room04_01/Inside"));

            // Reached from Room04 through the Box, Room04_01 is expected to show its plain picture
            // again.
            play.Tap("Game/UI/Down");
            play.Tap("Game/Rooms/Room04/Box");
            Assert.Equal("Room04_01", play.Sprite("Game/Rooms/Room04_01"));
        }
    }

    [Fact]
    public void TalkingOpensWhatEachCharacterWantsAndGivingItemsEndsIt()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Enter("Room05_02_01");
            Assert.False(play.Active("Game/Rooms/Room05_02_01/Hands") || play.Active("Game/Rooms/Room05_02_01/Present"));
            // Talking to the Buffalo replaces it with the Hands and the Balloon.
            play.Tap("Game/Rooms/Room05_02_01/Buffalo");
            Assert.True(play.Active("Game/Rooms/Room05_02_01/Hands") && play.Active("Game/Rooms/Room05_02_01/Balloon"));
            Assert.False(play.Active("Game/Rooms/Room05_02_01/Buffalo"));

            play.Enter("Room12_01");
            // Talking to the Mole reveals the Ceiling spot, and Room05_02_01 then opens on its
            // gift picture.
            play.Tap("Game/Rooms/Room12_01/Mole");
            Assert.True(play.Active("Game/Rooms/Room12_01/Ceiling"));
            play.Enter("Room05_02_01");
            Assert.Equal("Room05_02_01.gift", play.Sprite("Game/Rooms/Room05_02_01"));
            play.Tap("Game/Rooms/Room05_02_01/Present");
            play.Wait(0.5f);
            Assert.Equal("Room05_02_01.after", play.Sprite("Game/Rooms/Room05_02_01"));

            play.Enter("Room12_01");
            // Using Item013 on the Ceiling gives Item012 and hides both the Ceiling and the
            // Balloon.
            play.Use(ItemTypes.Item013, "Game/Rooms/Room12_01/Ceiling");
            play.Wait(1);
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item012));
            Assert.False(play.Active("Game/Rooms/Room12_01/Ceiling") || play.Active("Game/Rooms/Room12_01/Balloon"));
        }
    }

    [Fact]
    public void ThePrairieDogAndTheBearTakeTheirItemOnlyAfterTalking()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item023, ItemTypes.Item015);
            play.Enter("Room19_01_02_01_02");
            // The Slot stays hidden until the PrairieDog has been tapped. After the use, Item025
            // is held and Room19_01_02_01 shows its open picture.
            Assert.False(play.Active("Game/Rooms/Room19_01_02_01_02/Slot"));
            play.Tap("Game/Rooms/Room19_01_02_01_02/PrairieDog");
            play.Use(ItemTypes.Item023, "Game/Rooms/Room19_01_02_01_02/Slot");
            play.Wait(1);
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item025));
            Assert.False(play.Active("Game/Rooms/Room19_01_02_01_02/Balloon"));
            play.Enter("Room19_01_02_01");
            Assert.Equal("Room19_01_02_01.open", play.Sprite("Game/Rooms/Room19_01_02_01"));

            play.Enter("Room10_01");
            // The Bear follows the same rule. The Paw appears only after talking, and Item015 then
            // gives Item018 and reveals the Easel.
            Assert.False(play.Active("Game/Rooms/Room10_01/Paw"));
            play.Tap("Game/Rooms/Room10_01/Bear");
            play.Use(ItemTypes.Item015, "Game/Rooms/Room10_01/Paw");
            play.Wait(1);
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item018));
            Assert.True(play.Active("Game/Rooms/Room10_01/Easel"));
        }
    }

    [Fact]
    public void TheBeaverWantsAllThreeItemsThenOpensTheWay()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item024, ItemTypes.Item025);
            play.Enter("Room19_01_01_01");
            Assert.False(play.Active("Game/Rooms/Room19_01_01_01/Balloon"));
            // With two of the three items, talking shows the Balloon, and Item024 is still held.
            play.Tap("Game/Rooms/Room19_01_01_01/Beaver");
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room19_01_01_01/Balloon"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item024));

            play.Give(ItemTypes.Item026);
            // Once Item026 is added, the tap starts the dig animation. After 1.5 seconds, Item024
            // and Item026 are used and the game is in Room20_01_01.
            play.Tap("Game/Rooms/Room19_01_01_01/Beaver");
            Assert.Equal("Room19_01_01_01.dig.1", play.Sprite("Game/Rooms/Room19_01_01_01"));
            play.Wait(1.5f);
            Assert.True(DataManager.Instance.UsedItem(ItemTypes.Item024) && DataManager.Instance.UsedItem(ItemTypes.Item026));
            Assert.True(play.Active("Game/Rooms/Room20_01_01"));

            // With LogicFlag022 cleared, the Beaver answers with the waveMum animation instead.
            play.Clear(LogicFlags.LogicFlag022);
            play.Enter("Room19_01_01_01");
            play.Tap("Game/Rooms/Room19_01_01_01/Beaver");
            Assert.Equal("Room19_01_01_01.waveMum.1", play.Sprite("Game/Rooms/Room19_01_01_01"));
        }
    }

    [Fact]
    public void TheFenceLeadsToTheDoorWhichSavesItsFlagAndComesBack()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Enter("Room20_01");
            // The Fence leads to Room20_01_01, where the Door shows but the Child does not yet.
            play.Tap("Game/Rooms/Room20_01/Fence");
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room20_01_01/Door"));
            Assert.False(play.Active("Game/Rooms/Room20_01_01/Child"));

            // The Door clears LogicFlag022 at once, before the one-second return to Room20_01.
            play.Tap("Game/Rooms/Room20_01_01/Door");
            Assert.True(DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag022));
            play.Wait(1);
            Assert.Equal("Room20_01.after", play.Sprite("Game/Rooms/Room20_01"));
            Assert.False(play.Active("Game/Rooms/Room20_01/Fence"));
            // Going back along the Path now shows Room20_01_01's after picture with the Child.
            play.Tap("Game/Rooms/Room20_01/Path");
            Assert.Equal("Room20_01_01.after", play.Sprite("Game/Rooms/Room20_01_01"));
            Assert.True(play.Active("Game/Rooms/Room20_01_01/Child"));
        }
    }

    [Fact]
    public void TheScissorsTakeTheCutoutOnlyOnceBothPuzzlesAreSolved()
    {
        // Each pass builds a new Play. When solved is false, only the scissors use runs and
        // Item009 must still be held. When solved is true, LogicFlag011 and LogicFlag012 are
        // cleared first and Item009 must be gone. Item024 is expected in both passes.
        foreach (bool solved in new[] { false, true })
        {
            using (var play = new Play())
            {
                play.NewGame();
                if (solved)
                {
                    play.Clear(LogicFlags.LogicFlag011, LogicFlags.LogicFlag012);
                }
                play.Give(ItemTypes.Item030, ItemTypes.Item009);
                play.Enter("Room19_01_03_02");
                play.Use(ItemTypes.Item030, "Game/Rooms/Room19_01_03_02/Net");
                play.Wait(1);

                Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item024));
                Assert.Equal(!solved, DataManager.Instance.BelongItem(ItemTypes.Item009));
            }
        }
    }

    [Fact]
    public void TheLadderAndTheCageExitMoveOnWithTheAnimationOfTheProgress()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item002);
            play.Enter("Room03_02");
            Assert.False(play.Active("Game/Rooms/Room03_02/Ladder"));
            // Using Item002 on the Edge moves to Room19 and gives Item022.
            play.Use(ItemTypes.Item002, "Game/Rooms/Room03_02/Input/Edge");
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room19"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item022));

            // With LogicFlag022 cleared, the Ladder plays the climbMum animation.
            play.Clear(LogicFlags.LogicFlag022);
            play.Enter("Room03_02");
            play.Tap("Game/Rooms/Room03_02/Ladder");
            Assert.Equal("Room03_02.climbMum.1", play.Sprite("Game/Rooms/Room03_02"));

            play.Enter("Room14_02_01");
            play.Tap("Game/Rooms/Room14_02_01/Cage");
            play.Wait(1);
            // A tap alone leaves the Cage in place. The Gorilla must first receive Item012, which
            // clears LogicFlag004.
            Assert.True(play.Active("Game/Rooms/Room14_02_01/Cage"));
            play.Give(ItemTypes.Item012);
            play.Use(ItemTypes.Item012, "Game/Rooms/Room14_02_01/Gorilla");
            play.Wait(1);
            Assert.True(DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag004));
            // Exit then plays walkMum and moves to Room05 a second later.
            play.Tap("Game/Rooms/Room14_02_01/Exit");
            Assert.Equal("Room14_02_01.walkMum.1", play.Sprite("Game/Rooms/Room14_02_01"));
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room05"));
        }
    }

    [Fact]
    public void TheCampAndTheMineShowTheLatestOfTheirStates()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item014, ItemTypes.Item009);
            play.Enter("Room05");
            play.Use(ItemTypes.Item014, "Game/Rooms/Room05/Chest");
            play.Wait(1);
            // Room05 always shows its latest state. It shows open after the Chest use, trolley
            // once LogicFlag013 is cleared, and waiting once LogicFlag006 is cleared as well.
            Assert.Equal("Room05.open", play.Sprite("Game/Rooms/Room05"));
            Assert.True(play.Active("Game/Rooms/Room05/Note"));
            play.Clear(LogicFlags.LogicFlag013);
            play.Enter("Room05");
            Assert.Equal("Room05.trolley", play.Sprite("Game/Rooms/Room05"));
            Assert.True(play.Active("Game/Rooms/Room05/Tracks"));
            play.Clear(LogicFlags.LogicFlag006);
            play.Enter("Room05");
            Assert.Equal("Room05.waiting", play.Sprite("Game/Rooms/Room05"));

            play.Enter("Room14");
            // The Lamp use is checked without a wait. It lights the room, shows the Tunnel and
            // gives Item017.
            play.Use(ItemTypes.Item009, "Game/Rooms/Room14/Lamp");
            Assert.Equal("Room14.lit", play.Sprite("Game/Rooms/Room14"));
            Assert.True(play.Active("Game/Rooms/Room14/Tunnel"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item017));
            // Marking Item005 used directly is enough to switch Room14 to its lever picture on the
            // next entry.
            DataManager.Instance.SaveItemStatus(ItemTypes.Item005, ItemStatus.Used);
            play.Enter("Room14");
            Assert.Equal("Room14.lever", play.Sprite("Game/Rooms/Room14"));
        }
    }

    [Fact]
    public void TheBirdAndTheHallFollowTheOrderAndThePictureFlags()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Enter("Room17");
            play.Tap("Game/Rooms/Room17/Bird");
            // Talking to the Bird starts its talk animation. After it, the Balloon shows but the
            // Gift does not.
            Assert.Equal("Room17.talk.1", play.Sprite("Game/Rooms/Room17"));
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room17/Balloon"));
            Assert.False(play.Active("Game/Rooms/Room17/Gift"));

            // Clearing LogicFlag011 makes the Gift available. Tapping its Mushroom and entering
            // again gives the after picture.
            play.Clear(LogicFlags.LogicFlag011);
            play.Enter("Room17");
            play.Tap("Game/Rooms/Room17/Gift/Mushroom");
            play.Enter("Room17");
            Assert.Equal("Room17.after", play.Sprite("Game/Rooms/Room17"));

            play.Enter("Room18_01");
            Assert.Equal("Room18_01.cards", play.Sprite("Game/Rooms/Room18_01"));
            Assert.True(play.Active("Game/Rooms/Room18_01/Shelf") && play.Active("Game/Rooms/Room18_01/Pedestal"));
            // Clearing LogicFlag012 switches Room18_01 from its cards picture to its slate picture
            // and shows the Slate.
            play.Clear(LogicFlags.LogicFlag012);
            play.Enter("Room18_01");
            Assert.Equal("Room18_01.slate", play.Sprite("Game/Rooms/Room18_01"));
            Assert.True(play.Active("Game/Rooms/Room18_01/Slate"));
        }
    }
}
