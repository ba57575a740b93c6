/*
 * Drives the game the way the example's start does, by starting the scene on a prefs file and
 * feeding typed lines to KusamushiriScene.Do, then checks scene objects, components, PlayerPrefs
 * and captured console output. xUnit builds a fresh instance per test, so each test gets its own
 * temporary prefs file, its own output writer and a newly started scene from the constructor. The
 * step constants chain into longer scripts, each picking up the HaveItem names the previous step
 * left behind. Parallel runs are off because console redirection and the scene's static state are
 * shared process-wide.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game played through the example's scene and typed lines, as the start plays it.
public class KusamushiriTests
{
    // HaveItem1: the basket, after the cat left it
    const string GetBasket = "tap Action14_Nekojarashi\nclick ItemDialogCloseButton\ntap HaveItem0\ntap Action1_Sentakukago\nwait 6\ntap Action1_Sentakukago\nclick ItemDialogCloseButton";
    // red towel taken in the basket, hose taken, red towel put back: HaveItem3 the hose at slot 1, HaveItem4 the basket at slot 0
    const string GetHose = "\ntap HaveItem1\ntap Action11_RedTowelSpot\nclick ItemDialogCloseButton\ntap Action11_RedTowelSpot\nclick ItemDialogCloseButton\ntap HaveItem2\ntap Action11_RedTowelSpot";
    // blue towel taken in the basket and put on the red towel: HaveItem6 the basket
    const string MoveBlueTowel = "\ntap HaveItem4\ntap Action2_BlueTowel\nclick ItemDialogCloseButton\ntap HaveItem5\ntap Action11_RedTowelSpot";
    // pole taken and put on the scoop, scoop taken: HaveItem8 the scoop
    const string GetScop = "\ntap Action13_Monohoshizao\nclick ItemDialogCloseButton\ntap HaveItem7\ntap Action12_Scop\nwait 2\ntap Action12_Scop\nclick ItemDialogCloseButton";

    /// <summary>
    /// One temporary file per test instance, so saved settings reach a later Start only when a test
    /// passes this same file again, as the BGM test does.
    /// </summary>
    readonly string prefsFile = Path.GetTempFileName();
    /// <summary>
    /// Collects console output so tests can search it for lines such as the ad message.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public KusamushiriTests()
    {
        // Redirecting the process-wide console must come before Start so that everything the scene
        // writes lands in this test's writer.
        Console.SetOut(output);
        KusamushiriScene.Start(prefsFile);
    }

    static void Play(string lines)
    {
        // Splitting on '\n' is why each step constant after the first begins with a newline:
        // appended to a script, it still yields separate lines.
        foreach (string line in lines.Split('\n')) KusamushiriScene.Do(line);
    }

    /// <summary>
    /// Falls back to a direct child of Items, where held items live; a name found by neither gives
    /// null, which the item bar test uses to assert that a slot is gone.
    /// </summary>
    static GameObject Obj(string name) => KusamushiriScene.Find(name) ?? KusamushiriScene.Find("Items").transform.Find(name)?.gameObject;
    static bool Shown(string name) => Obj(name).activeSelf;
    static float X(string name) => Obj(name).transform.localPosition.x;
    static string SpriteOf(string name) => Obj(name).GetComponent<SpriteRenderer>().sprite?.name;
    /// <summary>
    /// Substring(8) drops the eight letters of "HaveItem", so "HaveItem4" asks ItemsManager for
    /// item 4; any other prefix makes the parse wrong or throw.
    /// </summary>
    static int Held(string haveItem) => Obj("Items").GetComponent<ItemsManager>().GetItemNum(int.Parse(haveItem.Substring(8)));
    static bool BGMPlaying => GameObject.Find("BGMManager").GetComponent<AudioSource>().isPlaying;

    [Fact]
    public void StartSetsUpTheStageAndTheSlideButtonsMoveIt()
    {
        Assert.True(BGMPlaying);
        // The stage starts shifted left to -7.2, so only the left slide button is offered.
        Assert.Equal(-7.2f, Obj("Kusamushiri").transform.position.x);
        Assert.True(Shown("SlideLeftButton"));
        Assert.False(Shown("SlideRightButton"));
        Assert.Equal(new Vector2(3f, -5.5f), (Vector2)Obj("HintContentButton").transform.localPosition);

        // One slide moves the stage a full 7.2 to 0 and swaps which slide button shows; sliding
        // back restores both.
        Play("click SlideLeftButton");
        Assert.Equal(0f, Obj("Kusamushiri").transform.position.x);
        Assert.False(Shown("SlideLeftButton"));
        Assert.True(Shown("SlideRightButton"));
        Play("click SlideRightButton");
        Assert.Equal(-7.2f, Obj("Kusamushiri").transform.position.x);
        Assert.True(Shown("SlideLeftButton"));
    }

    [Fact]
    public void TheWholeWayPullsEveryWeedAndSucceeds()
    {
        // Basket, hose, blue towel, basket onto the snake, hose on the tap, scoop, then the scoop
        // on a weed, with 25 seconds left for the ending to play out.
        Play(GetBasket + GetHose + MoveBlueTowel + "\ntap HaveItem6\ntap Action9_Snake\ntap HaveItem3\ntap Action3_Jaguchi\nwait 4" + GetScop + "\ntap HaveItem8\ntap Action4_Kusa\nwait 25");

        foreach (int n in new[] { 4, 5, 6, 7, 8 }) Assert.False(Shown("Action" + n + "_Kusa"));
        Assert.Equal(70, Obj("Girl").GetComponent<Animator>().GetInteger("type"));
        Assert.True(Obj("SuccessCanvas").transform.Find("Background").gameObject.activeSelf);
        Assert.Equal("FinishContent/2", Obj("ContentSuccessImage").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void EveryFailShowsTheFailedScreenAndRestartLoadsAFreshScene()
    {
        string HoseOnTap = GetBasket + GetHose + "\ntap HaveItem3\ntap Action3_Jaguchi\nwait 4";
        string HoseOnTapUnderTheTowel = GetBasket + GetHose + "\ntap HaveItem4\ntap Action9_Snake\ntap HaveItem3\ntap Action3_Jaguchi\nwait 9";
        // The four scripts run back to back, each starting from the scene that the previous pass's
        // restart loaded.
        foreach (string fail in new[] { "tap Action2_BlueTowel\nwait 6", "tap Action9_Snake\nwait 4", HoseOnTap, HoseOnTapUnderTheTowel })
        {
            Play(fail);
            Assert.True(Obj("FailedCanvas").transform.Find("Background").gameObject.activeSelf);
            Assert.Equal("FinishContent/1", Obj("ContentFailedImage").GetComponent<Image>().sprite.name);

            // Read before the restart because the counter is global and keeps counting across
            // passes and tests.
            int count = _Global._Common.AdInterStitialCount;
            // Clearing the writer leaves only what the restart prints for the checks below.
            output.GetStringBuilder().Clear();
            Play("click RestartButton\nwait 1");
            Assert.Equal(count + 1, _Global._Common.AdInterStitialCount);
            // The ad shows only when the count before the restart is a multiple of five: with
            // count 0 the ad line appears, with count 1 it does not.
            Assert.Equal(count % 5 == 0, output.ToString().Contains("ad: interstitialVideo shown"));
            Assert.False(Obj("FailedCanvas").transform.Find("Background").gameObject.activeSelf);
            Assert.True(Shown("Action14_Nekojarashi"));
            Assert.True(BGMPlaying);
            // Music is playing yet no "play BGM" line was printed, so the restart did not start
            // the music again.
            Assert.DoesNotContain("play BGM", output.ToString());
        }
        // Tapping the first action again shows the reloaded scene still plays from its beginning.
        Play("tap Action14_Nekojarashi");
        Assert.Equal(7, Held("HaveItem0"));
    }

    [Fact]
    public void AWeedComesBackUnlessTheGroundIsWet()
    {
        Play("tap Action5_Kusa");
        Assert.False(Shown("Action5_Kusa"));
        // A pulled weed is back after 1.1 seconds with nothing else done.
        Play("wait 1.1");
        Assert.True(Shown("Action5_Kusa"));

        // With the scoop used on the weed, it is still hidden after 1.5 seconds and back one
        // second later, and the girl's animator shows type 4.
        Play("wait 1\n" + GetBasket + GetHose + MoveBlueTowel + GetScop + "\ntap HaveItem8\ntap Action6_Kusa\nwait 1.5");
        Assert.False(Shown("Action6_Kusa"));
        Play("wait 1");
        Assert.True(Shown("Action6_Kusa"));
        Assert.Equal(4, Obj("Girl").GetComponent<Animator>().GetInteger("type"));
    }

    [Fact]
    public void TheSlidingDoorOpensAndCloses()
    {
        Play("tap Action10_NokisakiFusumaLeft\nwait 1");
        // The door slides from x 4 to about 4.876 and back; the 3 is decimal places compared.
        Assert.Equal(4.876f, X("Action10_NokisakiFusumaLeft"), 3);
        Play("tap Action10_NokisakiFusumaLeft\nwait 1");
        Assert.Equal(4f, X("Action10_NokisakiFusumaLeft"), 3);
    }

    [Fact]
    public void ConfigPausesTheGameUntilItIsClosed()
    {
        // With config open, time scale 0 keeps the pulled weed hidden through two seconds of
        // waiting.
        Play("tap Action5_Kusa\nclick ConfigButton\nwait 2");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, Obj("BackgroundImage").transform.position.y);
        Assert.False(Shown("Action5_Kusa"));

        // Closing restores time scale 1, and the paused regrowth finishes within 1.5 seconds.
        Play("click ConfigCloseButton\nwait 1.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("Action5_Kusa"));
        Assert.False(Obj("ConfigCanvas").transform.Find("Background").gameObject.activeSelf);
    }

    [Fact]
    public void TheBGMSettingIsSavedAndReadByTheNextStart()
    {
        Play("click ConfigButton\nclick OffToggle");
        Assert.False(BGMPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("IsBGMOn"));

        // A second Start on the same prefs file reads the saved 0 back into the music and both
        // toggles.
        KusamushiriScene.Start(prefsFile);
        Assert.False(BGMPlaying);
        Assert.True(Obj("OffToggle").GetComponent<Toggle>().isOn);
        Assert.False(Obj("OnToggle").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void DeleteSaveDataDeletesOnlyOnYes()
    {
        Play("click ConfigButton\nclick OffToggle\nclick DeleteSaveDataButton");
        Assert.True(Shown("DeleteSaveDialog"));
        // No only closes the dialog; the saved key survives.
        Play("click NoButton");
        Assert.False(Shown("DeleteSaveDialog"));
        Assert.True(PlayerPrefs.HasKey("IsBGMOn"));

        Play("click DeleteSaveDataButton\nclick YesButton");
        Assert.False(Shown("DeleteSaveDialog"));
        Assert.False(PlayerPrefs.HasKey("IsBGMOn"));
        // Yes removes every key and leaves the prefs file empty.
        Assert.Equal("", File.ReadAllText(prefsFile));
    }

    [Fact]
    public void SetPositionPutsActionInViewBack()
    {
        // Moving the object and disabling its collider by hand sets up what SetPosition must undo.
        Obj("ActionInView").transform.localPosition = new Vector3(3f, 5f, 0f);
        Obj("ActionInView").GetComponent<BoxCollider2D>().enabled = false;
        Play("send ActionInView SetPosition");
        Assert.Equal(0f, X("ActionInView"));
        Assert.True(Obj("ActionInView").GetComponent<BoxCollider2D>().enabled);

        // 原点にない親の下でも元のローカル位置へ
        GameObject ParentObj = new GameObject("Parent");
        // Under a parent at world x 2, the local x still returns to 0, not to a world position.
        ParentObj.transform.position = new Vector3(2f, 0f, 0f);
        Obj("ActionInView").transform.SetParent(ParentObj.transform);
        Obj("ActionInView").transform.localPosition = new Vector3(3f, 5f, 0f);
        Play("send ActionInView SetPosition");
        Assert.Equal(0f, X("ActionInView"));
    }

    [Fact]
    public void TheItemBarFillsFromTheLeftKeepsSwappedSlotsAndClosesGaps()
    {
        // The second tap on HaveItem0 clears the selection, so the basket tap uses no item.
        Play("tap Action14_Nekojarashi\nclick ItemDialogCloseButton\ntap HaveItem0\ntap HaveItem0\ntap Action1_Sentakukago");
        Assert.False(Shown("NekojarashiBarabara"));//選択をやめたので何も使わない

        Play("tap HaveItem0\ntap Action1_Sentakukago\nwait 6\ntap Action1_Sentakukago\nclick ItemDialogCloseButton" + GetHose);
        // The basket holds slot 0 at x 0 and the hose slot 1 at x 1; the cat toy slot is gone.
        Assert.Equal(0f, X("HaveItem4"));
        Assert.Equal(1, Held("HaveItem4"));
        Assert.Equal(1f, X("HaveItem3"));
        Assert.Null(Obj("HaveItem0"));

        // Using up the basket leaves one item, and the hose shifts from x 1 to 0 to close the gap.
        Play("tap HaveItem4\ntap Action9_Snake");
        Assert.Equal(0f, X("HaveItem3"));
        Assert.Single(Obj("Items").transform);
        Assert.Equal("Stage/Kusamushiri/SentakuKago_Ura", SpriteOf("Action9_Snake"));
    }

    [Fact]
    public void TheGotItemDialogOpensOnlyTheFirstTimeAndThePoleSwapsWithTheBlueTowel()
    {
        Play(GetBasket + "\ntap HaveItem1\ntap Action2_BlueTowel\nclick ItemDialogCloseButton\ntap Action13_Monohoshizao");
        Assert.True(Shown("ItemDialog"));
        // The second take of the pole opens no dialog, since it only opens the first time.
        Play("click ItemDialogCloseButton\ntap HaveItem3\ntap Action13_Monohoshizao\ntap Action13_Monohoshizao");
        Assert.False(Shown("ItemDialog"));
        Assert.Equal(6, Held("HaveItem4"));

        // Hanging the blue towel turns off the pole's collider and turns the blue towel's back on.
        Play("tap HaveItem4\ntap Action13_Monohoshizao\ntap HaveItem2\ntap Action13_Monohoshizao");
        Assert.Equal("Stage/_General/Monohoshi_Towel", SpriteOf("Monohoshizao"));
        Assert.True(Obj("Action2_BlueTowel").GetComponent<BoxCollider2D>().enabled);
        Assert.False(Obj("Action13_Monohoshizao").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(1, Held("HaveItem5"));
    }

    [Fact]
    public void TouchesAreIgnoredWhileADialogIsOpenOrTouchIsOff()
    {
        // While the item dialog is open the door tap does nothing, so it stays at x 4.
        Play("tap Action14_Nekojarashi\ntap Action10_NokisakiFusumaLeft\nwait 1");
        Assert.Equal(4f, X("Action10_NokisakiFusumaLeft"));

        // Right after a weed tap, touch is still off, so the door tap is again ignored.
        Play("click ItemDialogCloseButton\ntap Action5_Kusa\ntap Action10_NokisakiFusumaLeft\nwait 1");
        Assert.Equal(4f, X("Action10_NokisakiFusumaLeft"));
    }

    [Fact]
    public void TheRedTowelSpotSwapsTheTowelsAndTheBasket()
    {
        Play(GetBasket + "\ntap HaveItem1\ntap Action11_RedTowelSpot");
        Assert.False(Shown("RedTowel"));
        Assert.True(Shown("Hose"));
        Assert.Equal(3, Held("HaveItem2"));
        Play("click ItemDialogCloseButton\ntap HaveItem2\ntap Action11_RedTowelSpot");
        Assert.True(Shown("RedTowel"));
        Assert.False(Shown("Hose"));

        // The blue towel laid on the red one gives the combined sprite; taking it back restores
        // the plain red towel.
        Play("tap HaveItem3\ntap Action2_BlueTowel\nclick ItemDialogCloseButton\ntap HaveItem4\ntap Action11_RedTowelSpot");
        Assert.Equal("Stage/Kusamushiri/RedBlueTowel", SpriteOf("RedTowel"));
        Play("tap HaveItem5\ntap Action11_RedTowelSpot");
        Assert.Equal("Stage/Kusamushiri/RedTowel", SpriteOf("RedTowel"));
        Assert.Equal(2, Held("HaveItem6"));
        Assert.True(Shown("RedTowel"));
    }
}
