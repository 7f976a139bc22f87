/*
 * Runs both scenes through Program and checks scene switching and key rebinding end to end. A held
 * F switches scenes once, and releasing it lets the next press switch back. Rebinding
 * Controls.right to D moves both the Market walk and the Fight cursor onto D. The default is
 * restored in finally because Controls is static.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BothScenesTests
{
    [Fact]
    public void FSwitchesSceneOncePerPressBothWays()
    {
        Program program = new Program("Market");
        program.Frame(KeyCode.F);
        Assert.Equal("Fight", SceneManager.GetActiveScene().name);
        program.Frame(KeyCode.F);
        Assert.Equal("Fight", SceneManager.GetActiveScene().name);
        program.Frame();
        program.Frame(KeyCode.F);
        Assert.Equal("Market", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RebindingAControlChangesWalkingAndTheMenu()
    {
        Controls.right = KeyCode.D;
        try {
            Program market = new Program("Market");
            market.Frame(KeyCode.D);
            Assert.Equal(2f, market.player.GetComponent<Rigidbody2D>().velocity.x);
            market.Frame(KeyCode.RightArrow);
            Assert.Equal(0f, market.player.GetComponent<Rigidbody2D>().velocity.x);

            Program fight = new Program("Fight");
            fight.Frame(KeyCode.D);
            Assert.Equal(0.18f, fight.cursor.transform.position.x);
        }
        finally {
            Controls.right = KeyCode.RightArrow;
        }
    }
}
