/*
 * Plays the menu and dialogue scenes through the host's typed commands and checks what it prints.
 * Splitting the output on "scene " leaves index 0 before the first screen, and the indexing here
 * shows that each "show" adds one piece, so screens[n] is the nth show and begins with the scene's
 * name. Shown then takes the last line of a named object within one piece. Each test starts with
 * nothing stored, so a missing score reads as 0.
 */
using Xunit;

/// <summary>Jobs 1, 2, 3, 8 and 9: the menu, the languages, the dialogue and the designers' tools.</summary>
public class MenuTests : Play
{
    [Fact]
    public void FreshMenuOpensStageOneOnlyAndCreditsComeBack()
    {
        string[] screens = From("menufase", "show", "click Stage2", "show", "click Credits", "show",
            "click Back", "click Stage1", "show").Split("scene ");

        // On a fresh menu Stage1 is open with its picture, while Stage2 has no image ("-") and its
        // button is off.
        Assert.Equal("Stage1 at (-3, 1) rot 0 | Image fase_1 | Button on", Shown(screens[1], "Stage1"));
        // No stored score gives 0stars.
        Assert.Equal("Stars1 at (-3, 0) rot 0 | Image 0stars", Shown(screens[1], "Stars1"));
        Assert.Equal("Stage2 at (0, 1) rot 0 | Image - | Button off", Shown(screens[1], "Stage2"));
        // Clicking the locked Stage2 leaves the menu loaded.
        Assert.StartsWith("menufase", screens[2]);
        Assert.StartsWith("creditos", screens[3]);
        // Back returns to the menu, and Stage1 opens dialogos_1 rather than going straight to a
        // stage.
        Assert.StartsWith("dialogos_1", screens[4]);
    }

    /// <summary>
    /// Only the edges are checked: one star from 10, two from 20, three from 30.
    /// </summary>
    [Theory]
    [InlineData(9, "0stars")]
    [InlineData(10, "1stars")]
    [InlineData(20, "2stars")]
    [InlineData(30, "3stars")]
    public void StarsFollowTheStoredScore(int score, string stars)
    {
        // Stored before From, so the score is already there when the menu loads.
        UnityEngine.PlayerPrefs.SetInt("scorefase1", score);

        Assert.EndsWith("Image " + stars, Shown(From("menufase", "show"), "Stars1"));
    }

    /// <summary>
    /// "\\n" is a backslash and an n in the shown text, between speaker and line; with no language
    /// clicked the line is Portuguese.
    /// </summary>
    [Theory]
    [InlineData("click English", "Lyre \\n Hello, Clow!")]
    [InlineData("click French", "Lyre \\n Salut, Clow!")]
    [InlineData("show", "Lyre \\n Olá, Clow!")]
    public void DialogueSpeaksTheChosenLanguage(string choice, string firstLine)
    {
        Assert.Contains("Text \"" + firstLine, Shown(From("menufase", choice, "click Stage1", "show"), "DialogueBox"));
    }

    [Fact]
    public void SceneOneShowsItsLinesTurnsClowAtLineFourAndThenOpensTheStage()
    {
        // Eight Next clicks in all: one reaches the flipped sprite, six more the third screen, and
        // the last leaves the dialogue for fase_1.
        string[] screens = From("dialogos_1", "show", "click Next", "show", "click Next", "click Next", "click Next",
            "click Next", "click Next", "click Next", "show", "click Next", "show").Split("scene ");

        Assert.Contains("Olá, Clow! Está tudo bem?", Shown(screens[1], "DialogueBox"));
        Assert.Equal("Character at (4, 0) rot 0 | Sprite clow RGBA(1, 1, 1, 1)", Shown(screens[1], "Character"));
        Assert.Contains("Oi, Lyre... Eu estava pensando", Shown(screens[2], "DialogueBox"));
        Assert.EndsWith("Sprite clow RGBA(1, 1, 1, 1) flipX", Shown(screens[2], "Character"));
        Assert.Contains("os outros pássaros vão querer aprender", Shown(screens[3], "DialogueBox"));
        Assert.StartsWith("fase_1", screens[4]);
    }

    [Fact]
    public void SceneThreeRaisesChouettyAndBringsTheDuckInAtLineTwentyFive()
    {
        // Six Next clicks keep the box silent; the seventh brings the duck's line, its audio
        // playing and the pato sprite flipped.
        string[] screens = From("dialogos_3", "show", "click Next", "click Next", "click Next", "click Next",
            "click Next", "click Next", "show", "click Next", "show").Split("scene ");

        Assert.Equal("Character at (4, 1) rot 0 | Sprite chouetty RGBA(1, 1, 1, 1)", Shown(screens[1], "Character"));
        Assert.EndsWith("Audio silent", Shown(screens[2], "DialogueBox"));
        Assert.Contains("Pato \\n QUAC! QUACQUACQUAC!\" | Audio playing", Shown(screens[3], "DialogueBox"));
        Assert.EndsWith("Sprite pato RGBA(1, 1, 1, 1) flipX", Shown(screens[3], "Character"));
    }

    [Fact]
    public void TesteOpensTwoStagesWithThreeStarsAndDeletePrefsWipesEverything()
    {
        // English is clicked before DeletePrefs, so the Portuguese greeting afterwards shows the
        // language choice was wiped along with the scores.
        string[] screens = From("teste", "show", "click English", "click DeletePrefs", "load menufase", "show",
            "click Stage1", "show").Split("scene ");

        Assert.Equal("Stars1 at (-3, 0) rot 0 | Image 3stars", Shown(screens[1], "Stars1"));
        Assert.Equal("Stage2 at (0, 1) rot 0 | Image fase_2 | Button on", Shown(screens[1], "Stage2"));
        Assert.Equal("Stars2 at (0, 0) rot 0 | Image 3stars", Shown(screens[1], "Stars2"));
        Assert.Equal("Stars1 at (-3, 0) rot 0 | Image 0stars", Shown(screens[2], "Stars1"));
        Assert.Equal("Stage2 at (0, 1) rot 0 | Image - | Button off", Shown(screens[2], "Stage2"));
        Assert.Contains("Olá, Clow!", Shown(screens[3], "DialogueBox"));
    }
}
