using UnityEngine.UI;
using Xunit;

/// <summary>The inventory's taps and the item dialog's actions.</summary>
public class InventoryTests
{
    [Fact]
    public void TapSelectsTapAgainZoomsAndTheThirdTapPutsItBack()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.START, ItemTypes.Item003);
            ItemManager.Instance.RemoveItem(ItemTypes.START);
            play.Give(ItemTypes.Item004);
            Assert.Equal("Item.Item004", play.Sprite("Game/UI/Items/Item1/Icon"));

            play.Tap("Game/UI/Items/Item1");
            Assert.Equal("Slot.selected", play.Sprite("Game/UI/Items/Item1"));
            Assert.Equal(ItemTypes.Item004, ItemManager.Instance.GetSelectedItem());
            play.Tap("Game/UI/Items/Item1");
            Assert.True(play.Active("Game/ItemDialog"));
            Assert.Equal("Item.Item004", play.Sprite("Game/ItemDialog/Image"));
            Assert.False(play.Find("Game/UI/Right").GetComponent<Button>().interactable);

            play.Tap("Game/UI/Items/Item1");
            Assert.False(play.Active("Game/ItemDialog"));
            Assert.Equal("Slot", play.Sprite("Game/UI/Items/Item1"));
            Assert.True(play.Find("Game/UI/Right").GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void OnlyOneButtonIsSelectedOrZoomedAndCloseDeselectsAll()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item021, ItemTypes.Item028);
            play.Tap("Game/UI/Items/Item1");
            play.Tap("Game/UI/Items/Item2");
            Assert.Equal("Slot", play.Sprite("Game/UI/Items/Item1"));
            Assert.Equal(ItemTypes.Item028, ItemManager.Instance.GetSelectedItem());

            play.Tap("Game/UI/Items/Item2");
            play.Tap("Game/UI/Items/Item1");
            Assert.True(play.Active("Game/ItemDialog"));
            Assert.Equal("Slot.selected", play.Sprite("Game/UI/Items/Item2"));
            play.Tap("Game/UI/Items/Item1");
            Assert.Equal("Item.Item021", play.Sprite("Game/ItemDialog/Image"));
            Assert.Equal("Slot", play.Sprite("Game/UI/Items/Item2"));

            play.Tap("Game/ItemDialog/Close");
            Assert.False(play.Active("Game/ItemDialog"));
            Assert.Equal(ItemTypes.None, ItemManager.Instance.GetSelectedItem());
            Assert.Equal("Slot", play.Sprite("Game/UI/Items/Item1"));
        }
    }

    [Fact]
    public void TheLadderBoxOpensIntoTheLadder()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item031);
            play.Tap("Game/UI/Items/Item1");
            play.Tap("Game/UI/Items/Item1");
            Assert.True(play.Active("Game/ItemDialog/LadderBox"));
            play.Tap("Game/ItemDialog/LadderBox");
            Assert.Equal("Item.Item031.open.1", play.Sprite("Game/ItemDialog/Image"));
            Assert.False(play.Active("Game/UI"));
            play.Wait(1);

            Assert.Equal("Item.Item002", play.Sprite("Game/ItemDialog/Image"));
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item002));
            Assert.True(DataManager.Instance.UsedItem(ItemTypes.Item031));
            Assert.False(play.Active("Game/ItemDialog/LadderBox"));
            Assert.True(play.Active("Game/UI"));
        }
    }

    [Fact]
    public void TheBootsGoBackForSlippersAndTheBottleOpensOnlyWithTheOpenerSelected()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item029, ItemTypes.Item021, ItemTypes.Item028);
            play.Tap("Game/UI/Items/Item1");
            play.Tap("Game/UI/Items/Item1");
            play.Tap("Game/ItemDialog/Boots");
            play.Wait(1);
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item026));
            Assert.Equal("Item.Item026", play.Sprite("Game/ItemDialog/Image"));

            play.Tap("Game/UI/Items/Item3");
            play.Tap("Game/UI/Items/Item3");
            play.Tap("Game/ItemDialog/Bottle");
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item028));
            play.Tap("Game/UI/Items/Item2");
            play.Tap("Game/ItemDialog/Bottle");
            Assert.True(DataManager.Instance.BelongItem(ItemTypes.Item030));
            Assert.False(DataManager.Instance.BelongItem(ItemTypes.Item021) || DataManager.Instance.BelongItem(ItemTypes.Item028));
            Assert.Contains("AudioSource.Play: se.Opener", play.Log);
        }
    }

    [Fact]
    public void TheRodZoomsTakesTheHookOnlyWhenSelectedAndItsViewsToggle()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Give(ItemTypes.Item022, ItemTypes.Item020);
            play.Tap("Game/UI/Items/Item1");
            play.Tap("Game/UI/Items/Item1");
            play.Tap("Game/ItemDialog/Rod");
            Assert.Equal("Item.Item032", play.Sprite("Game/ItemDialog/Image"));
            play.Tap("Game/ItemDialog/RodTip");
            Assert.Equal("Item.Item022", play.Sprite("Game/ItemDialog/Image"));

            play.Tap("Game/ItemDialog/Rod");
            play.Tap("Game/UI/Items/Item2");
            play.Tap("Game/ItemDialog/RodTip");
            Assert.Equal("Item.Item033", play.Sprite("Game/ItemDialog/Image"));
            Assert.Equal("Item.Item027", play.Sprite("Game/UI/Items/Item1/Icon"));
            play.Tap("Game/ItemDialog/RodWithHook");
            Assert.Equal("Item.Item027", play.Sprite("Game/ItemDialog/Image"));
            play.Tap("Game/ItemDialog/RodWithHook");
            Assert.Equal("Item.Item033", play.Sprite("Game/ItemDialog/Image"));
        }
    }
}
