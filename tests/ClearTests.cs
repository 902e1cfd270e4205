using Xunit;

/// <summary>The end of the game.</summary>
public class ClearTests
{
    [Fact]
    public void TheChildsAnimationThenTheClearDialogWithItsTextAnimation()
    {
        using (var play = new Play())
        {
            play.NewGame();
            play.Clear(LogicFlags.LogicFlag022);
            play.Enter("Room20_01_01");
            play.Tap("Game/Rooms/Room20_01_01/Child");
            Assert.Equal("Room20_01_01.child.1", play.Sprite("Game/Rooms/Room20_01_01"));
            Assert.False(play.Active("Game/ClearDialog"));
            play.Wait(1.5f);

            Assert.True(play.Active("Game/ClearDialog"));
            Assert.Contains("TextFx: animation 0 of \"Congratulations! You escaped.\" starts after 0s", play.Log);
        }
    }
}
