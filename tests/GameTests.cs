/*
 * These tests drive the game only as a player would, through Program.Start and the typed commands
 * of Program.Do, then check what GameObject.Find sees and the scripts' public fields. Each test
 * first builds its scene with Program.Start, which also runs the first frame, so no objects carry
 * over from an earlier test. Two static values do carry over, Time.timeScale and Global's
 * loadName, and the tests that change them put them back. Main-scene tests go through OpenMain,
 * which fixes the random seed and then replaces the special-square lists, so a roll only hits the
 * squares a test asks for. The menus, the loading screen and the end screen are checked through
 * their buttons and scene changes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of shared/JOBS.md through the host's scenes and typed commands, then the rules they rest on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Finds only shown objects, so a null here means the object is hidden or gone.
    /// </summary>
    static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    // The number a die face or card shows: Num4 and Num44 are 4.
    static int Face(string name)
    {
        // Only the sprite name matters, so this parsing serves any object whose sprite is a die
        // face. An object that is not shown makes Find return null and this call throw.
        return int.Parse(Find(name).GetComponent<SpriteRenderer>().sprite.name.Substring(3, 1));
    }

    // Main with its board laid and the special squares as given (none by default).
    static ALL OpenMain(int[] bat = null, int[] bagua = null, int[] cloud = null)
    {
        // The seed is set before the scene is built, so the board and every roll in the test
        // repeat from run to run.
        Random.InitState(7);
        Program.Start("Main");
        ALL all = Find("GameManager").GetComponent<ALL>();
        // These arrays replace the lists filled in the first frame; an empty array leaves no
        // square special.
        all.BianNum = bat ?? new int[0];
        all.GuaNum = bagua ?? new int[0];
        all.XiangNum = cloud ?? new int[0];
        return all;
    }

    // The squares a first roll from square 1 can reach.
    static readonly int[] FirstRoll = { 2, 3, 4, 5, 6, 7 };

    [Fact]
    public void StartMenuSwapsPanelsStartsAndExits()
    {
        Program.Start("StartUI");
        GameObject start = Find("StartUI");
        Program.Do("click RuleBtn");
        Assert.False(start.activeSelf);
        Assert.NotNull(Find("RuleUI"));
        Program.Do("click Return");
        Assert.True(start.activeSelf);
        Assert.Null(Find("RuleUI"));
        Program.Do("click About");
        Assert.NotNull(Find("AboutUI"));
        Assert.True(start.activeSelf);
        Program.Do("click FanHui");
        Assert.Null(Find("AboutUI"));
        Program.Do("click StartBtn");
        Assert.Equal("Loading1", Engine.scene);
        // StartBtn left this scene, so it is built again for Exit. Engine.Start sets quit back to
        // false, so later tests do not start quit.
        Program.Start("StartUI");
        Program.Do("click Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GoOpensTheLoadingScreenWhichCountsUpToMain()
    {
        Program.Start("Loading1");
        Program.Do("click Go");
        Program.Do("wait 10");
        Assert.Equal("LoadingScene", Engine.scene);
        Slider slider = Find("Slider").GetComponent<Slider>();
        Text text = Find("Text").GetComponent<Text>();
        int frames = 0;
        // The cap of 200 frames ends the loop if the scene never changes, and the assert below
        // then fails.
        while (Engine.scene == "LoadingScene" && frames < 200)
        {
            float before = slider.value;
            Program.Do("wait 1");
            // At most 0.021 a frame, the bar needs at least 48 frames to go from 0 to 1, so it
            // cannot jump with the load's 0.1 steps. The 90 to 110 frame window narrows the pace
            // further.
            Assert.InRange(slider.value - before, 0, 0.021f);
            frames++;
        }
        Assert.Equal("Main", Engine.scene);
        Assert.Equal("100%", text.text);
        Assert.Equal(1f, slider.value, 3);
        Assert.InRange(frames, 90, 110);
        // The scene to load is kept from one GetInstance to the next.
        Global.GetInstance().loadName = "End";
        Program.Start("LoadingScene");
        Program.Do("wait 110");
        // This is set back before the assert because Global's value outlives the test; otherwise a
        // failing assert would leave End for the next test.
        Global.GetInstance().loadName = "Main";
        Assert.Equal("End", Engine.scene);
    }

    [Fact]
    public void BoardLaysASnakeOfTilesAndListsTheSpecialSquares()
    {
        // Seed 1 lays cloud and bagua tiles.
        Random.InitState(1);
        Program.Start("Main");
        ALL all = Find("GameManager").GetComponent<ALL>();
        Transform board = Find("Board").transform;
        // The check takes Engine.objects in creation order, so tiles[n] is the n-th tile made.
        GameObject[] tiles = Engine.objects.Where(o => o.transform.parent == board).ToArray();
        Assert.Equal(64, tiles.Length);
        for (int n = 0; n < 64; n++)
        {
            int row = n / 8;
            int col = n % 8;
            Assert.Equal("X" + all.children[n], tiles[n].name);
            Assert.Equal("X" + all.children[n], tiles[n].GetComponent<SpriteRenderer>().sprite.name);
            // Rows run in a snake: even rows go right from -4.59, and odd rows go left from 3.46,
            // the last column's x. Square 9 is row 1, column 1, at (2.31, 3.44).
            Assert.Equal(row % 2 == 0 ? -4.59f + 1.15f * col : 3.46f - 1.15f * col, tiles[n].transform.position.x, 2);
            Assert.Equal(4.59f - 1.15f * row, tiles[n].transform.position.y, 2);
        }
        int[] Placed(params int[] group)
        {
            // Returns, in ascending order, the squares whose drawn prefab is in the group.
            return Enumerable.Range(0, 64).Where(n => group.Contains(all.children[n])).ToArray();
        }
        Assert.Equal(Placed(190, 191, 192), all.BianNum.Take(all.BianNumnum));
        // Each group is checked non-empty first, because an empty list would make the equality
        // below hold with nothing placed.
        Assert.NotEmpty(Placed(210, 211, 212, 289, 293, 294));
        Assert.Equal(Placed(210, 211, 212, 289, 293, 294), all.XiangNum.Take(all.XiangNumnum));
        Assert.NotEmpty(Placed(280, 281, 282, 225, 226, 227));
        Assert.Equal(Placed(280, 281, 282, 225, 226, 227), all.GuaNum.Take(all.GuaNumnum));
        Assert.Equal(0.8f, Find("Num1").transform.localScale.x);
        // The die of the player to move is at 0.8 and the other at 0.6.
        Assert.Equal(0.6f, Find("Num2").transform.localScale.x);
        // Seed 79 draws the first tile from the last prefabs.
        Random.InitState(79);
        Program.Start("Main");
        Assert.Equal(64, Engine.objects.Count(o => o.transform.parent == Find("Board").transform));
    }

    [Fact]
    public void PlayerOneRollsAndMovesAlongTheSnake()
    {
        OpenMain();
        NumTurn num1 = Find("Num1").GetComponent<NumTurn>();
        // Three frames with the mouse held on Num1, then the release frame and one more.
        Program.Do("click Num1 3");
        int square = 1 + Face("Num1");
        Assert.Equal(square, num1.allNum1);
        // A face of 4 gives square 5, so x = -4.59 + 5.7 = 1.11.
        Assert.Equal(-4.59f + 1.14f * square, Find("1").transform.position.x, 2);
        Assert.NotNull(Find("Right"));
        Assert.NotNull(Find("Wrong"));
        Text timer = Find("Timer").GetComponent<Text>();
        Assert.True(timer.enabled);
        // The countdown, built disabled, shows 20 once the roll is made.
        Assert.Equal("20", timer.text);
        // Half the turn: 600 frames at 60 a second.
        Program.Do("wait 600");
        Assert.Equal("10", timer.text);
    }

    [Fact]
    public void PlayerTwoRollsOnlyOnItsTurn()
    {
        ALL all = OpenMain();
        NumTurn1 num2 = Find("Num2").GetComponent<NumTurn1>();
        Program.Do("click Num2");
        // It is player one's turn, so the click leaves piece two on square 1.
        Assert.Equal(1, num2.allNum2);
        all.Next = true;
        // The turn is handed over directly, skipping the judging step.
        Program.Do("click Num2 2");
        int square = 1 + Face("Num2");
        Assert.Equal(square, num2.allNum2);
        Assert.Equal(-4.59f + 1.14f * square, Find("2").transform.position.x, 2);
        Assert.Equal(1, Find("Num1").GetComponent<NumTurn>().allNum1);
        Assert.NotNull(Find("Wrong"));
    }

    [Fact]
    public void RightPassesTheTurnWithoutAMove()
    {
        ALL all = OpenMain();
        NumTurn num1 = Find("Num1").GetComponent<NumTurn>();
        Program.Do("click Num1");
        int square = num1.allNum1;
        Program.Do("click Right");
        Assert.True(all.Next);
        // Right swaps the dice's sizes along with the turn and leaves the piece where the roll put
        // it.
        Assert.Equal(0.8f, Find("Num2").transform.localScale.x);
        Assert.Equal(0.6f, Find("Num1").transform.localScale.x);
        Assert.Equal(square, num1.allNum1);
        Assert.Null(Find("Right"));
        Assert.Null(Find("Wrong"));
        Assert.False(Find("Timer").GetComponent<Text>().enabled);
    }

    // Wrong, or the timer running out while Wrong shows, takes the face back.
    [Theory]
    [InlineData("click Wrong")]
    [InlineData("wait 1200")]
    public void WrongMovesBackByTheFace(string judge)
    {
        ALL all = OpenMain();
        NumTurn num1 = Find("Num1").GetComponent<NumTurn>();
        Program.Do("click Num1");
        // Waiting 1200 frames is 20 seconds at 60 a second, the whole count that started at 20.
        Program.Do(judge);
        Assert.Equal(1, num1.allNum1);
        Assert.True(all.Next);
        Assert.Null(Find("Wrong"));
    }

    [Fact]
    public void WrongOnACloudSquareMovesNothing()
    {
        // Square 1 plus a face of 1 to 6 lands on 2 to 7, so every first roll lands on a cloud
        // square and the flag is set whatever the face.
        OpenMain(cloud: FirstRoll);
        NumTurn num1 = Find("Num1").GetComponent<NumTurn>();
        Program.Do("click Num1");
        int square = num1.allNum1;
        Assert.True(num1.xiang);
        Program.Do("click Wrong");
        Assert.Equal(square, num1.allNum1);
    }

    [Fact]
    public void WrongOnABaguaSquareMovesBackByTheCardAndRemovesIt()
    {
        ALL all = OpenMain(bagua: FirstRoll);
        NumTurn num1 = Find("Num1").GetComponent<NumTurn>();
        Program.Do("click Num1");
        int square = num1.allNum1;
        Assert.NotNull(Find("Y"));
        Assert.NotNull(Find("Wrong"));
        int card = Face("YNum");
        all.GuaNum = new int[0];
        Program.Do("click Wrong");
        // The result is clamped at the start: from square 3, a card of 5 gives 0, not -2.
        Assert.Equal(System.Math.Max(0, square - card), num1.allNum1);
        Assert.Null(Find("YNum"));
        Assert.Null(Find("Y"));
    }

    [Fact]
    public void BatSquareOffersSwitchAndSwitch1MovesOnByTheCard()
    {
        ALL all = OpenMain(bat: FirstRoll);
        NumTurn num1 = Find("Num1").GetComponent<NumTurn>();
        Program.Do("click Num1");
        int square = num1.allNum1;
        // On a bat square the Switch pair shows in place of Right and Wrong.
        Assert.Null(Find("Right"));
        Assert.Null(Find("Wrong"));
        Assert.NotNull(Find("Switch2"));
        Assert.NotNull(Find("SwitchNumWord"));
        int card = Face("SwitchNum");
        all.BianNum = new int[0];
        Program.Do("click Switch1");
        // From square 4, a card of 3 moves the piece on to 7.
        Assert.Equal(square + card, num1.allNum1);
        Assert.Null(Find("SwitchNum"));
        Assert.Null(Find("Switch1"));
        Assert.True(all.Next);
    }

    // Switch2, or the timer running out while Switch2 shows, passes without a move.
    [Theory]
    [InlineData("click Switch2")]
    [InlineData("wait 1200")]
    public void Switch2LeavesThePieceAndPassesTheTurn(string judge)
    {
        ALL all = OpenMain(bat: FirstRoll);
        NumTurn num1 = Find("Num1").GetComponent<NumTurn>();
        Program.Do("click Num1");
        int square = num1.allNum1;
        Program.Do(judge);
        Assert.Equal(square, num1.allNum1);
        Assert.Null(Find("SwitchNum"));
        Assert.Null(Find("Switch2"));
        Assert.True(all.Next);
    }

    [Fact]
    public void TimerHoldsWhileThePausePanelShows()
    {
        OpenMain();
        Timer timer = Find("Timer").GetComponent<Timer>();
        Program.Do("click Num1");
        Program.Do("click ChangeA");
        float left = timer.timer;
        Program.Do("wait 100");
        // While paused, Time.timeScale is 0, so Engine.Frame gives a deltaTime of 0 and the timer
        // is exactly unchanged.
        Assert.Equal(left, timer.timer);
        Program.Do("click ChangeA");
        Program.Do("wait 120");
        // 120 frames at 1/60 each take about 2 seconds off; 1.9 leaves room for float rounding.
        Assert.True(timer.timer < left - 1.9f);
    }

    [Fact]
    public void FinishLoadsEndPastItBouncesAndBelowStartStandsOnStart()
    {
        OpenMain();
        NumTurn num1 = Find("Num1").GetComponent<NumTurn>();
        num1.allNum1 = 65;
        Program.Do("wait 1");
        // 65 is 2 past the finish at 63, so the piece bounces back 2 to 61.
        Assert.Equal(61, num1.allNum1);
        num1.allNum1 = -3;
        Program.Do("wait 1");
        // A square below the start is clamped to 0, and the piece stands at StartPos1.
        Assert.Equal(0, num1.allNum1);
        Assert.Equal(num1.StartPos1.x, Find("1").transform.position.x);
        num1.allNum1 = 63;
        Program.Do("wait 1");
        // One frame is enough, because a scene change takes effect at the end of the frame that
        // asks for it.
        Assert.Equal("End", Engine.scene);
    }

    [Fact]
    public void PauseMenuPausesRestartsReturnsAndQuits()
    {
        OpenMain();
        Program.Do("click ChangeA");
        Assert.NotNull(Find("UIPlane"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("ChangeAAA", Find("ChangeA").GetComponent<Image>().sprite.name);
        Program.Do("click ChangeA");
        Assert.Null(Find("UIPlane"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("ChangeAAAAA", Find("ChangeA").GetComponent<Image>().sprite.name);
        GameObject board = Find("Board");
        Program.Do("click ChangeA");
        Program.Do("click ReStart");
        Assert.Equal("Main", Engine.scene);
        // ReStart builds a new scene, so Find returns a different Board.
        Assert.NotSame(board, Find("Board"));
        // timeScale is static and is 0 while paused; it is back at 1 after the restart.
        Assert.Equal(1, Time.timeScale);
        Program.Do("click ChangeA");
        Program.Do("click Return");
        Assert.Equal("StartUI", Engine.scene);
        Assert.Equal(1, Time.timeScale);
        // Return left Main, so Main is opened again for Quit.
        OpenMain();
        Program.Do("click ChangeA");
        // Quit is clicked while paused, leaving timeScale at 0, so the test sets it back to 1
        // itself; being static, it would otherwise freeze time in every later test.
        Program.Do("click Quit");
        Assert.True(Engine.quit);
        Time.timeScale = 1;
    }

    [Fact]
    public void HelpPanelShowsUntilAJudgeButton()
    {
        OpenMain();
        Program.Do("click QiuZhu");
        Assert.NotNull(Find("QiuZhuPlane"));
        Program.Do("click Num1");
        Program.Do("click Right");
        Assert.Null(Find("QiuZhuPlane"));
    }

    [Fact]
    public void EndScreenRestartsOrExits()
    {
        Program.Start("End");
        Program.Do("click Restart");
        Assert.Equal("Main", Engine.scene);
        // Restart left End, so End is built again for Exit.
        Program.Start("End");
        Program.Do("click Exit");
        Assert.True(Engine.quit);
    }
}
