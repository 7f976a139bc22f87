/*
 * Runs the Fight scene through Program and checks the cursor, the skill and item lists, and the
 * way back to the menu. Each test starts with Fight(), whose empty frame sends Start. Tests move
 * with Press, which releases the key in a second frame so the next press of the same key counts as
 * new. Rows, Arrows and At read back what Show would print, and Logged captures what a frame
 * writes to the console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
    /// <summary>
    /// The three visible rows before and after a one-step scroll, so the skill list holds four
    /// entries.
    /// </summary>
    static readonly string[] firstSkills = { "Seduction", "Bondage", "Swarm of Hoplia Coerulea" };
    static readonly string[] lastSkills = { "Bondage", "Swarm of Hoplia Coerulea", "Belittling" };

    static Program Fight()
    {
        Program program = new Program("Fight");
        program.Frame();
        return program;
    }

    static void Press(Program program, KeyCode key)
    {
        program.Frame(key);
        program.Frame();
    }

    static string[] Rows(Program program) => program.rows.Select(row => row.text).ToArray();
    static bool[] Arrows(Program program) => program.arrows.Select(arrow => arrow.activeSelf).ToArray();
    static Vector3 At(Program program) => program.cursor.transform.position;

    /// <summary>
    /// Console.Out is put back in finally even if run throws; the captured text is trimmed, so a
    /// single logged line compares as a bare string.
    /// </summary>
    static string Logged(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            run();
        }
        finally {
            Console.SetOut(console);
        }
        return output.ToString().Trim();
    }

    [Fact]
    public void RightGoesToItemsAndLeftBackToAttack()
    {
        Program program = Fight();
        program.Frame(KeyCode.RightArrow);
        Assert.Equal(0.18f, At(program).x);
        program.Frame(KeyCode.LeftArrow);
        Assert.Equal(-0.887f, At(program).x);
    }

    [Fact]
    public void SkillsListShowsThreeRowsScrollsAtTheEdgesAndRefusesPastTheEnds()
    {
        Program program = Fight();
        Press(program, KeyCode.Return);
        Assert.False(program.fightMenu.activeSelf);
        Assert.True(program.dropDown.activeSelf);
        Assert.Equal(firstSkills, Rows(program));
        Assert.Equal(new[] { false, true }, Arrows(program));

        // Two downs move the cursor from the first row to the third (y -0.24) without scrolling;
        // the third scrolls the list and leaves the cursor there, and a fourth changes nothing.
        Press(program, KeyCode.DownArrow);
        Press(program, KeyCode.DownArrow);
        Assert.Equal(-0.24f, At(program).y);
        Assert.Equal(firstSkills, Rows(program));
        Press(program, KeyCode.DownArrow);
        Assert.Equal(lastSkills, Rows(program));
        Assert.Equal(new[] { true, false }, Arrows(program));
        Press(program, KeyCode.DownArrow);
        Assert.Equal(lastSkills, Rows(program));
        Assert.Equal(-0.24f, At(program).y);

        // Upward mirrors it: two presses reach the top row at y 0.16, the third scrolls back and
        // the fourth is refused.
        Press(program, KeyCode.UpArrow);
        Press(program, KeyCode.UpArrow);
        Assert.Equal(0.16f, At(program).y);
        Assert.Equal(lastSkills, Rows(program));
        Press(program, KeyCode.UpArrow);
        Assert.Equal(firstSkills, Rows(program));
        Assert.Equal(new[] { false, true }, Arrows(program));
        Press(program, KeyCode.UpArrow);
        Assert.Equal(firstSkills, Rows(program));
        Assert.Equal(0.16f, At(program).y);
    }

    [Fact]
    public void ReturnOnARowUsesThatSkill()
    {
        Program program = Fight();
        Press(program, KeyCode.Return);
        Press(program, KeyCode.DownArrow);
        // The Return frame runs without a release, so only that frame's log is captured.
        Assert.Equal("b", Logged(() => program.Frame(KeyCode.Return)));
    }

    [Fact]
    public void ItemsListShowsItem1AndReturnUsesIt()
    {
        Program program = Fight();
        Press(program, KeyCode.RightArrow);
        Press(program, KeyCode.Return);
        Assert.Equal(Cursor.State.ITEMS, Cursor.state);
        Assert.Equal(new[] { "Item1", "", "" }, Rows(program));
        Assert.Equal(new[] { false, false }, Arrows(program));
        Assert.Equal("a", Logged(() => program.Frame(KeyCode.Return)));
    }

    [Fact]
    public void BackspaceGoesBackToTheMenuOnAttack()
    {
        Program program = Fight();
        Press(program, KeyCode.RightArrow);
        Press(program, KeyCode.Return);
        program.Frame(KeyCode.Backspace);
        Assert.False(program.dropDown.activeSelf);
        Assert.True(program.fightMenu.activeSelf);
        Assert.Equal(-0.887f, At(program).x);
        Assert.Equal(Cursor.State.MENU, Cursor.state);
    }
}
