// Drives the game through the example's commands, one short test for each thing the game does.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a new instance, so the constructor runs before every test. The engine's scene,
/// invokes, console and prefs file are process-wide, which is why parallel test runs are disabled.
/// </summary>
public class GameTests {
    /// <summary>
    /// Captures both standard output and error, so tests can search for printed sounds and loader
    /// errors.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    // Each test starts in the menu with no saved progress.
    public GameTests()
    {
        // PlayerPrefs reads the file on every call, so deleting it clears progress at once;
        // File.Delete does nothing if the file is absent.
        File.Delete("PlayerPrefs.txt");
        System.Console.SetOut(output);
        System.Console.SetError(output);
        // Loads the menu without running a frame; Start messages arrive with the first command.
        Program.Start();
    }

    static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>
    /// Only active objects are found, so null means hidden or absent; tests use this to check that
    /// windows closed.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// The named object must be active and have a Text, or this throws.
    /// </summary>
    static string Text(string name) => Find(name).GetComponent<Text>().text;

    static bool Locked(string name) => !Find(name).GetComponent<Button>().interactable;

    // Opens a game from the menu with the pointer off the board, and closes its tutorial if it shows.
    static void Enter(string tile)
    {
        // "wait 0.2" gives the next scene 12 frames to come up. The pointer moves to the top-left
        // corner, far from the board. When no tutorial shows, "click Close" only prints an error
        // and the test goes on.
        Do("click " + tile, "click Start", "wait 0.2", "mouse 0 1920", "click Close");
    }

    static void Touch(int tile)
    {
        // Puts the pointer over the tile's centre in screen pixels; the mouse command then runs
        // one frame.
        Vector3 p = Camera.main.WorldToScreenPoint(Find("" + tile).transform.position);
        Do("mouse " + p.x + " " + p.y);
    }

    // Starts a round of ordered tiles and waits until they hide.
    static int Start_tiles()
    {
        Do("click Start");
        // Counts the tiles named 1 to 23 that are active right after Start; that is this round's
        // tile count. The 3-second wait is then 180 frames.
        int count = Enumerable.Range(1, 23).Count(n => Find("" + n) != null);
        Do("wait 3");
        return count;
    }

    // Starts a sum round, reads the two numbers and waits until they hide.
    static int Start_sum()
    {
        Do("click Start");
        // The numbers are read before the wait, while they still show.
        int sum = int.Parse(Text("Num01")) + int.Parse(Text("Num02"));
        Do("wait 3");
        return sum;
    }

    static void Enter_answer(int n)
    {
        // Fills digits lowest first: 57 puts 7 in Ones, 5 in Tens and 0 in Hundreds and Thousands.
        // Each slot is chosen and then the pad button named by that digit is clicked.
        foreach (string slot in new[] { "Ones", "Tens", "Hundreds", "Thousands" })
        {
            Do("click " + slot, "click " + n % 10);
            n /= 10;
        }
        Do("click Submit");
    }

    static string Levels()
    {
        // Opens the Levels window from the menu and joins the Game03 and Game04 labels.
        Do("click Levels", "click Start");
        return Text("Game03") + Text("Game04");
    }

    [Fact]
    public void Choosing_a_tile_shows_its_label_and_sets_the_stage()
    {
        Do("click Concentration");
        Assert.Equal("Concentration", Text("Game info"));
        // Concentration is the third tile, so it carries stage 3.
        Assert.Equal(3, Menu.s.Stage_num);
    }

    [Fact]
    public void Start_opens_the_chosen_window_and_refuses_scenes_not_in_the_build()
    {
        Do("click Levels", "click Start");
        Assert.NotNull(Find("Levels window"));
        Do("click Setting", "click Start");
        Assert.NotNull(Find("Setting window"));
        Do("click Help", "click Start");
        Assert.NotNull(Find("Help window"));

        // Calculation is stage 1, and index 1 is not registered, so the loader prints an error and
        // the menu stays loaded.
        Do("click Calculation", "click Start", "wait 0.2");
        Assert.False(Find("BGM").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("Scene 1 is not in the build", output.ToString());
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void Levels_shows_each_games_saved_level_out_of_20()
    {
        PlayerPrefs.SetInt("Game04", 6);
        // A saved 6 shows as 7/20; Game03, with nothing saved, reads 0 and shows as 1/20.
        Assert.Equal("(1/20)(7/20)", Levels());
    }

    [Fact]
    public void Music_toggle_mutes_the_music_and_the_window_shows_it_when_reopened()
    {
        // After Close, Start reopens the Setting window because Setting is still the chosen tile.
        Do("click Setting", "click Start", "click Music", "click Close", "click Start");
        Assert.Equal("OFF", Text("Music"));
        Assert.True(Find("BGM").GetComponent<AudioSource>().mute);
        Do("click Music");
        Assert.Equal("ON", Text("Music"));
        Assert.False(Find("BGM").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void Sound_toggle_mutes_the_clicks_here_and_in_a_game_opened_after_it()
    {
        Do("click Setting", "click Start", "click Sound", "click Close", "click Start");
        Assert.Equal("OFF", Text("Sound"));
        // Clears earlier output so that only sounds made after the toggle are checked.
        output.GetStringBuilder().Clear();
        Enter("Concentration");
        Do("click Start");
        Assert.DoesNotContain("(sound", output.ToString());
    }

    [Fact]
    public void Reset_clears_progress_and_tutorial_flags()
    {
        PlayerPrefs.SetInt("Game03", 5);
        PlayerPrefs.SetInt("First04", 1);
        Do("click Setting", "click Start", "click Reset");
        Assert.Equal(0, PlayerPrefs.GetInt("Game03") + PlayerPrefs.GetInt("First04"));
    }

    [Fact]
    public void Help_steps_through_its_two_texts()
    {
        Do("click Help", "click Start", "click Step 1");
        Assert.StartsWith("1.", Text("Help message"));
        Do("click Step 2");
        Assert.StartsWith("2.", Text("Help message"));
    }

    [Fact]
    public void Escape_opens_the_quit_window_and_Quit_ends_the_program()
    {
        Do("key Escape", "click Back");
        Assert.Null(Find("Quit window"));
        Do("key Escape", "click Quit");
        Assert.False(Program.running);
    }

    [Fact]
    public void Logos_pulse_in_alpha_without_wrapping()
    {
        // 120 single-frame waits sample two seconds of alpha on the 0–255 scale.
        float least = 255, most = 0;
        for (int i = 0; i < 120; i++)
        {
            Do("wait 0");
            foreach (string logo in new[] { "Logo1", "Logo2" })
            {
                float a = Find(logo).GetComponent<SpriteRenderer>().material.color.a * 255;
                least = System.Math.Min(least, a);
                most = System.Math.Max(most, a);
            }
        }
        Assert.InRange(least, 140, 150);
        Assert.Equal(255, most, 0.01);
    }

    [Fact]
    public void Ordered_tiles_touched_in_order_win_and_the_board_resets()
    {
        Enter("Concentration");
        // The click frame plus 60 more.
        Do("click Start", "wait 1");
        Assert.Equal("1.9", Text("Countdown"));
        Vector3[] spots = Enumerable.Range(1, 3).Select(n => Find("" + n).transform.position).ToArray();
        // Each pair of the first three tiles is at least one world unit, or 192 pixels, apart.
        Assert.All(new[] { (0, 1), (0, 2), (1, 2) }, p => Assert.True(new Vector2(spots[p.Item1].x - spots[p.Item2].x, spots[p.Item1].y - spots[p.Item2].y).magnitude >= 1));
        Do("wait 2");
        Assert.Equal("Blind", Find("1").GetComponent<SpriteRenderer>().sprite.name);
        Touch(1);
        Touch(2);
        Touch(3);
        Assert.Equal("Success!!", Text("Stage message"));
        // After two more seconds the next level starts and tile 1 is inactive.
        Do("wait 2");
        Assert.Equal("Level : 2", Text("Stage message"));
        Assert.Null(Find("1"));
    }

    [Fact]
    public void Ordered_tiles_touched_out_of_order_fail()
    {
        Enter("Concentration");
        Start_tiles();
        // Touching 2 before 1 is out of order.
        Touch(2);
        Assert.Equal("failed!!", Text("Stage message"));
        Do("wait 2");
        Assert.Equal("Level : 1", Text("Stage message"));
    }

    [Fact]
    public void Ordered_tiles_tutorial_opens_on_the_first_entry_only()
    {
        Do("click Concentration", "click Start", "wait 0.2", "click Show");
        Assert.Equal("3.0", Text("Countdown"));
        Assert.Equal("1", Find("1").GetComponent<SpriteRenderer>().sprite.name);
        Do("click Hide");
        Assert.Equal("Blind", Find("1").GetComponent<SpriteRenderer>().sprite.name);
        // Leaves the game and enters it again; this time no tutorial opens and the game object is
        // live.
        Do("click Close", "key Escape", "click Quit", "wait 0.2", "click Concentration", "click Start", "wait 0.2");
        Assert.Null(Find("Tutorial"));
        Assert.NotNull(Find("Main_03"));
    }

    [Fact]
    public void Quit_from_ordered_tiles_saves_the_level()
    {
        Enter("Concentration");
        int count = Start_tiles();
        // Touching every shown tile in order wins the round before quitting.
        for (int n = 1; n <= count; n++)
        {
            Touch(n);
        }
        Do("key Escape", "click Quit", "wait 0.2");
        Assert.Equal("(2/20)(1/20)", Levels());
    }

    [Fact]
    public void Cursor_tint_flickers_while_it_touches_a_tile()
    {
        Enter("Concentration");
        Do("click Start");
        Touch(1);
        Do("wait 0");
        Color tint = Find("Cursor").GetComponent<SpriteRenderer>().material.color;
        // Plain white would sum to 3, so the range requires that at least one channel is dimmed
        // but all stay at or above 200/255 on average.
        Assert.InRange(tint.r + tint.g + tint.b, 600 / 255f, 2.99f);
        Do("mouse 0 1920", "wait 0");
        Assert.Equal(1, Find("Cursor").GetComponent<SpriteRenderer>().material.color.r);
    }

    [Fact]
    public void Sum_entered_right_succeeds_and_wrong_fails()
    {
        Enter("Ordered position");
        // The click frame plus 168 frames is still before the numbers hide, so the answer slots
        // are locked; 12 more frames unlock them.
        Do("click Start", "wait 2.8");
        Assert.True(Locked("Ones"));
        int sum = int.Parse(Text("Num01")) + int.Parse(Text("Num02"));
        Do("wait 0.2");
        Assert.False(Locked("Ones"));
        // One more than the sum is always wrong.
        Enter_answer(sum + 1);
        Assert.Equal("Failed", Text("Stage message"));
        Do("wait 1");
        Assert.Equal("Level : 1", Text("Stage message"));
        Enter_answer(Start_sum());
        Assert.Equal("Success!!", Text("Stage message"));
        // Submitting again after a success, then waiting a second, moves on to level 2.
        Do("click Submit", "wait 1");
        Assert.Equal("Level : 2", Text("Stage message"));
        // A round ended before its numbers hide leaves the next round its whole show time.
        Do("click Start", "click Submit", "wait 1", "click Start", "wait 1.5");
        Assert.NotEqual("?", Text("Num01"));
    }

    [Fact]
    public void Sum_tutorial_opens_on_the_first_entry_only()
    {
        Do("click Ordered position", "click Start", "wait 0.2", "click Show");
        Assert.NotEqual("?", Text("Num01"));
        Assert.True(Locked("Ones"));
        Do("click Hide");
        Assert.StartsWith("?", Text("Num01"));
        Assert.False(Locked("Ones"));
        Do("click Close", "key Escape", "click Quit", "wait 0.2", "click Ordered position", "click Start", "wait 0.2");
        Assert.Null(Find("Tutorial"));
        Assert.NotNull(Find("Main_04"));
    }

    [Fact]
    public void Quit_from_the_sum_saves_the_level()
    {
        Enter("Ordered position");
        // One correct sum, then quitting, saves level 2 for Game04 while Game03 stays at 1.
        Enter_answer(Start_sum());
        Do("key Escape", "click Quit", "wait 0.2");
        Assert.Equal("(1/20)(2/20)", Levels());
    }
}
