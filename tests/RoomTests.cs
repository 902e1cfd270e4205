/*
 * Drives the game through the Play harness to check how rooms behave. It covers the arrow buttons
 * and zooming, taking items into the inventory, and using the selected item on a room spot. It
 * also covers rooms whose picture or content changes with logic flags or an animation. Each test
 * builds its own Play in a using block and disposes of it at the end. Most tests start with
 * NewGame, move with Enter or Tap and wait out animations with Wait. They read results through
 * Active, Sprite, the log and DataManager.
 */
using Xunit;

/// <summary>Walking, taking and using items, and the flag, animation and story rooms.</summary>
public class RoomTests
{
    [Fact]
    public void ArrowsShowOnlyWhereANeighbourIsAndZoomGoesInAndBack()
    {
        using (var play = new Play())
        {
            play.NewGame();
            // In Room01 there are neighbours to the left and right but none below, so only the
            // side arrows show and Down stays hidden.
            Assert.True(play.Active("Game/UI/Left") && play.Active("Game/UI/Right"));
            Assert.False(play.Active("Game/UI/Down"));

            play.Tap("Game/UI/Left");
            Assert.True(play.Active("Game/Rooms/Room20"));
            // Right from Room20 leads back to Room01, because the next tap is on Room01's
            // Signpost. That tap zooms into the Room01_01 close-up, where both side arrows are
            // hidden.
            play.Tap("Game/UI/Right");
            play.Tap("Game/Rooms/Room01/Signpost");
            Assert.True(play.Active("Game/Rooms/Room01_01"));
            Assert.False(play.Active("Game/UI/Left") || play.Active("Game/UI/Right"));

            // Down from the close-up is expected to zoom back out to Room01.
            play.Tap("Game/UI/Down");
            Assert.True(play.Active("Game/Rooms/Room01"));
        }
    }

    [Fact]
    public void TakingAnItemFillsTheFirstFreeSlotAndChangesTheRoom()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Tap("Game/UI/Right");
            play.Tap("Game/Rooms/Room02/Twig");
            // Straight after the tap, the item sound has played and the room shows the first frame
            // of its take animation.
            Assert.Contains("AudioSource.Play: se.Item", play.Log);
            Assert.Equal("Room02.take.1", play.Sprite("Game/Rooms/Room02"));
            // The slot and the after picture are checked only after this half-second wait, once
            // the take frames have played.
            play.Wait(0.5f);

            Assert.Equal("Item.START", play.Sprite("Game/UI/Items/Item1/Icon"));
            Assert.Equal("Room02.after", play.Sprite("Game/Rooms/Room02"));
            Assert.False(play.Active("Game/Rooms/Room02/Twig"));
        }
    }

    [Fact]
    public void ATakeOnlyOpensAfterItsFlagOrItsUse()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Enter("Room04_01_02");
            Assert.Equal("Room04_01_02.locked", play.Sprite("Game/Rooms/Room04_01_02"));
            Assert.False(play.Active("Game/Rooms/Room04_01_02/NailPuller"));
            // The NailPuller take stays hidden while START is uncleared. Room04_01_02 is entered
            // again so that it reads the newly cleared flag.
            play.Clear(LogicFlags.START);
            play.Enter("Room04_01_02");
            Assert.True(play.Active("Game/Rooms/Room04_01_02/NailPuller"));

            play.Enter("Room04");
            Assert.False(play.Active("Game/Rooms/Room04/Sickle"));
            // Room04's Sickle take waits for a use instead of a flag. Using Item003 on the Crate
            // opens the room, reveals the Sickle and hides the Crate, and Item004 is expected in
            // the inventory afterwards.
            play.Give(ItemTypes.Item003);
            play.Use(ItemTypes.Item003, "Game/Rooms/Room04/Crate");
            play.Wait(1);
            Assert.Equal("Room04.open", play.Sprite("Game/Rooms/Room04"));
            Assert.True(play.Active("Game/Rooms/Room04/Sickle"));
            Assert.False(play.Active("Game/Rooms/Room04/Crate"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item004));
        }
    }

    [Fact]
    public void AUseAfterATakeOnlyOpensOnceTaken()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item004);
            play.Enter("Room08");
            // Even with Item004 held, the Tree spot stays hidden until the Opener take in the same
            // room has been done.
            Assert.False(play.Active("Game/Rooms/Room08/Tree"));

            play.Tap("Game/Rooms/Room08/Opener");
            play.Wait(0.5f);
            // The use is tried only after the Opener take's half-second animation has run.
            play.Use(ItemTypes.Item004, "Game/Rooms/Room08/Tree");
            play.Wait(1);

            Assert.Equal("Room08.felled", play.Sprite("Game/Rooms/Room08"));
            Assert.True(play.Active("Game/Rooms/Room08/Dishes"));
        }
    }

    [Fact]
    public void UsingTheSelectedItemRemovesItGivesTheNextAndAnimates()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.START);
            play.Enter("Room03");
            play.Use(ItemTypes.START, "Game/Rooms/Room03/Web");
            // While the sweep animation plays, the whole UI is hidden. After one second the item
            // is marked used, Item007 fills slot one, and the Cliff and the UI are active again.
            Assert.Equal("Room03.sweep.1", play.Sprite("Game/Rooms/Room03"));
            Assert.False(play.Active("Game/UI"));
            play.Wait(1);

            Assert.True(DataManager.Instance.UsedItem(ItemTypes.START));
            Assert.Equal("Item.Item007", play.Sprite("Game/UI/Items/Item1/Icon"));
            Assert.Equal("Room03.after", play.Sprite("Game/Rooms/Room03"));
            Assert.True(play.Active("Game/Rooms/Room03/Cliff") && play.Active("Game/UI"));
        }
    }

    [Fact]
    public void ASpotIgnoresAnItemThatIsNotSelectedOrNotItsOwn()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.START, ItemTypes.Item003);
            play.Enter("Room03");
            // A bare tap with no item chosen, and then a use of Item003, which is not the Web's
            // item, must both leave the two items and the plain Room03 picture unchanged.
            play.Tap("Game/Rooms/Room03/Web");
            play.Use(ItemTypes.Item003, "Game/Rooms/Room03/Web");
            play.Wait(1);

            Assert.True(DataManager.Instance.BelongItem(ItemTypes.START));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item003));
            Assert.Equal("Room03", play.Sprite("Game/Rooms/Room03"));
        }
    }

    [Fact]
    public void AKeptItemStaysAndAMoveAfterUseChangesRoom()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item027);
            play.Enter("Room19_01_03_01");
            play.Use(ItemTypes.Item027, "Game/Rooms/Room19_01_03_01/River");
            play.Wait(1);
            // Unlike the items consumed in other tests, Item027 is still held after its use.
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item027));
            Assert.Equal("Room19_01_03_01.bottle", play.Sprite("Game/Rooms/Room19_01_03_01"));
            // Tapping Deep afterwards changes the picture to boots and gives Item029.
            play.Tap("Game/Rooms/Room19_01_03_01/Deep");
            play.Wait(1);
            Assert.Equal("Room19_01_03_01.boots", play.Sprite("Game/Rooms/Room19_01_03_01"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item029));

            play.Give(ItemTypes.Item017);
            play.Enter("Room20");
            // This use moves straight to Room20_01 once its second has passed.
            play.Use(ItemTypes.Item017, "Game/Rooms/Room20/Gate");
            play.Wait(1);
            Assert.True(play.Active("Game/Rooms/Room20_01"));
        }
    }

    [Fact]
    public void AFlagAfterUseShowsUsedThenFlagged()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item006);
            play.Enter("Room12");
            play.Use(ItemTypes.Item006, "Game/Rooms/Room12/Grass");
            play.Wait(1);
            Assert.Equal("Room12.mown", play.Sprite("Game/Rooms/Room12"));

            // Room12 is left and entered again so that it reads the cleared LogicFlag006 on entry
            // and shows the friend picture instead of mown.
            play.Clear(LogicFlags.LogicFlag006);
            play.Enter("Room12_01");
            play.Enter("Room12");
            Assert.Equal("Room12.friend", play.Sprite("Game/Rooms/Room12"));
        }
    }

    [Fact]
    public void ItemButtonsGiveAnItemAndUseTheSelectedOneWithItsFlag()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item005);
            play.Enter("Room14_01");
            // 1.6 seconds covers the ride animation that hides the Input buttons on entry (see
            // AnAnimationRoomPlaysUntilItsEndFlagIsSet).
            play.Wait(1.6f);
            play.Tap("Game/Rooms/Room14_01/Input/Cutout");
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item009));

            // A tap on the Lever alone leaves Item005 held. Using Item005 on the Lever marks it
            // used, clears LogicFlag013 and plays the nail sound.
            play.Tap("Game/Rooms/Room14_01/Input/Lever");
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item005));
            play.Use(ItemTypes.Item005, "Game/Rooms/Room14_01/Input/Lever");
            Assert.True(DataManager.Instance.UsedItem(ItemTypes.Item005));
            Assert.True(DataManager.Instance.IsClearFlag(LogicFlags.LogicFlag013));
            Assert.Contains("AudioSource.Play: se.Nail", play.Log);
        }
    }

    [Fact]
    public void AnAnimationRoomPlaysUntilItsEndFlagIsSet()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Enter("Room14_01");
            // On the first entry the ride animation runs with Input hidden. After 1.6 seconds the
            // room settles on its still picture.
            Assert.Equal("Room14_01.ride.1", play.Sprite("Game/Rooms/Room14_01"));
            Assert.False(play.Active("Game/Rooms/Room14_01/Input"));
            play.Wait(1.6f);
            Assert.Equal("Room14_01", play.Sprite("Game/Rooms/Room14_01"));
            Assert.True(play.Active("Game/Rooms/Room14_01/Input"));

            // With LogicFlag013 cleared, the next entry skips the ride and opens on the still
            // picture at once.
            play.Clear(LogicFlags.LogicFlag013);
            play.Enter("Room14");
            play.Enter("Room14_01");
            Assert.Equal("Room14_01", play.Sprite("Game/Rooms/Room14_01"));
        }
    }

    [Fact]
    public void AFlagRoomSwapsItsPictureAndUiAndAMoveAfterAnimeRoomMoves()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Enter("Room01_01");
            Assert.True(play.Active("Game/Rooms/Room01_01/Clue"));
            // After LogicFlag011 is cleared, entering again swaps in the after picture and hides
            // the Clue.
            play.Clear(LogicFlags.LogicFlag011);
            play.Enter("Room01_01");
            Assert.Equal("Room01_01.after", play.Sprite("Game/Rooms/Room01_01"));
            Assert.False(play.Active("Game/Rooms/Room01_01/Clue"));

            play.Enter("Room05_02_02");
            // The Trolley hides as soon as it is tapped, and 1.5 seconds later the game has moved
            // on to Room14.
            play.Tap("Game/Rooms/Room05_02_02/Trolley");
            Assert.False(play.Active("Game/Rooms/Room05_02_02/Trolley"));
            play.Wait(1.5f);
            Assert.True(play.Active("Game/Rooms/Room14"));
        }
    }
}
