/*
 * Checks that Utils maps the 800 by 480 layout onto the screen and reports the back key when
 * pressed but not after a short wait.
 */
using Host;
using UnityEngine;
using Xunit;

public class UtilsTests : Play
{
    [Fact]
    public void ScalesTheLayoutToTheScreenAndReadsTheBackKey()
    {
        Assert.Equal(Screen.width / 2f, Utils.getX(400));
        Assert.Equal(Screen.height, Utils.getY(480));

        Game.Start("NewMainMenu");
        Do("key Escape");
        Assert.True(new Utils().isBackKeyPressed());
        Do("wait 0.1");
        Assert.False(new Utils().isBackKeyPressed());
    }
}
