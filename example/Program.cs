// Plays the host's part: registers the scenes, builds each from the game's scripts as the
// engine would load it, and reads typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    public static bool running;
    // The loaded scene's click sound, which plays before each button's action.
    static AudioSource click;

    /// <summary>
    /// Builds the menu, then hands each typed line to Command until quit is given or input ends;
    /// running is checked before ReadLine, so a quit stops the loop without waiting for another
    /// line.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine("Commands: click NAME, mouse X Y, key Escape, wait S, show, quit");
        Start();
        string line;
        while (running && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Registers scene builders under build indices 0, 3 and 4 only, so loading index 1 or 2 prints
    /// an error and leaves the current scene in place. The menu is built here, but its scripts get
    /// Start only on the first frame, which comes with the first command.
    /// </summary>
    public static void Start()
    {
        SceneManager.build[0] = Menu_scene;
        SceneManager.build[3] = Main_03_scene;
        SceneManager.build[4] = Main_04_scene;
        Application.quitting += () => running = false;
        running = true;
        // Clears the scene, runs Menu_scene while scripts are held silent, then sends Awake and
        // OnEnable to every active script.
        SceneManager.LoadScene(0);
    }

    // Each command but show is followed by one frame.
    public static void Command(string line)
    {
        // Splits only at the first space, so "click Step 1" targets "Step 1" and "mouse 10 20"
        // keeps "10 20" for the mouse case to split. A command that needs an argument but is given
        // none throws IndexOutOfRangeException from words[1].
        string[] words = line.Trim().Split(' ', 2);
        switch (words[0])
        {
            case "click":
                // Find returns the first active object with that name, or null. Click refuses
                // null, inactive, buttonless and non-interactable targets; otherwise it runs the
                // listeners in the order Press added them, the click sound first.
                if (!EventSystem.Click(GameObject.Find(words[1]))) Console.Error.WriteLine("No button to click: " + words[1]);
                break;
            case "mouse":
                string[] xy = words[1].Split(' ');
                // Screen pixels, origin bottom-left; "mouse 0 1920" is the top-left corner, which
                // the camera maps to world (-2.8125, 5). The position holds until the next mouse
                // command.
                Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
                break;
            case "key":
                // The key counts as held for exactly one frame and is then released; the return
                // skips the shared frame at the end, so GetKey reports it to one round of Updates
                // only.
                Input.held = Enum.Parse<KeyCode>(words[1]);
                Engine.Frame();
                Input.held = null;
                return;
            case "wait":
                // Runs round(S*60) - 1 frames here, and the frame at the end makes the total
                // round(S*60). For example, "wait 0.2" gives 12: 11 here plus 1 below. "wait 0"
                // still advances one frame.
                for (int i = 1; i < Math.Round(float.Parse(words[1]) * 60); i++)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                // Returning skips the frame, so inspecting the scene never moves time forward.
                Show();
                return;
            case "quit":
                // Stops Main's loop; no frame runs.
                running = false;
                return;
            default:
                Console.Error.WriteLine("Unknown command: " + line);
                return;
        }
        // Only click, mouse and wait reach this frame.
        Engine.Frame();
    }

    // Each active object: its text, sprite, tint alpha and screen position, and a locked button.
    static void Show()
    {
        // Lists objects in the order they were made, skipping any that are inactive or have an
        // inactive parent.
        foreach (GameObject o in GameObject.scene.Where(o => o.activeInHierarchy))
        {
            string line = o.name;
            if (o.GetComponent<Text>() != null) line += " \"" + o.GetComponent<Text>().text + "\"";
            // An Image's sprite is preferred; a SpriteRenderer's sprite is the fallback.
            Sprite sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
            if (sprite != null) line += " sprite " + sprite.name;
            SpriteRenderer art = o.GetComponent<SpriteRenderer>();
            if (art != null)
            {
                // World to pixels at 192 a unit around the screen centre: world (1, -0.5) becomes
                // 732 864. Alpha is scaled to 0–255 and rounded.
                Vector3 p = Camera.main.WorldToScreenPoint(o.transform.position);
                line += " alpha " + Math.Round(art.material.color.a * 255) + " at " + Math.Round(p.x) + " " + Math.Round(p.y);
            }
            // A missing Button gives null, which is not false, so only a real, non-interactable
            // button is marked.
            if (o.GetComponent<Button>()?.interactable == false) line += " locked";
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// The new object joins the scene being built. A parent only gates activity: a child is
    /// inactive while its parent is, but its position is not made relative to the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        return o;
    }

    static Text Label(string name, string text, GameObject parent = null)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The object's name is what a playing, unmuted source prints, as "(sound NAME)".
    /// </summary>
    static AudioSource Sound(string name) => Make(name).AddComponent<AudioSource>();

    /// <summary>
    /// The sprite is a new one named after the given string; Show and the tests identify art by
    /// that name.
    /// </summary>
    static SpriteRenderer Art(GameObject o, string sprite)
    {
        SpriteRenderer art = o.AddComponent<SpriteRenderer>();
        art.sprite = new Sprite { name = sprite };
        return art;
    }

    /// <summary>
    /// The scene's click sound is bound first, so it plays before every action. The field click
    /// must already be set, which is why each scene builder assigns it before its first Press. The
    /// bound source does not change if click is reassigned later.
    /// </summary>
    static Button Press(GameObject o, params Action[] actions)
    {
        Button button = o.AddComponent<Button>();
        button.onClick.AddListener(click.Play);
        foreach (Action action in actions)
        {
            button.onClick.AddListener(action);
        }
        return button;
    }

    // A closed window with its own close button, which also does what is given.
    static Image Window(string name, string close, params Action[] actions)
    {
        // Listeners run as: click sound, hide this window, then the given actions.
        Image window = Make(name).AddComponent<Image>();
        Press(Make(close, window.gameObject), actions.Prepend(() => window.gameObject.SetActive(false)).ToArray());
        // The window starts closed, which keeps its close button and other children out of Find
        // and click reach. No OnDisable is sent while a scene is being built.
        window.gameObject.SetActive(false);
        return window;
    }

    /// <summary>
    /// Back only closes the window; Quit runs the given action and leaves closing to it.
    /// </summary>
    static Image Quit_window(Action quit)
    {
        Image window = Window("Quit window", "Back");
        Press(Make("Quit", window.gameObject), quit);
        return window;
    }

    static void Menu_scene()
    {
        Menu menu = Make("Menu").AddComponent<Menu>();
        menu.BGM = Sound("BGM");
        // Becomes the click source for every button in this scene; it must come before the Press
        // on the next lines.
        click = menu.Button_sound = Sound("Button sound");
        menu.game_info_txt = Label("Game info", "Help");
        GameObject start = Make("Start");
        Start_level level = start.AddComponent<Start_level>();
        Press(start, level.Load_level);
        level.BGM = menu.BGM;
        // Stage_num follows this order from 1, so Calculation is 1, Concentration 3, Ordered
        // position 4 and Help 7.
        string[] tiles = { "Calculation", "Location", "Concentration", "Ordered position", "Levels", "Setting", "Help" };
        for (int i = 0; i < tiles.Length; i++)
        {
            Select_button tile = Make(tiles[i]).AddComponent<Select_button>();
            Press(tile.gameObject, tile.Select_game);
            tile.Stage_num = i + 1;
            // Every tile shares the one Start button, the menu's music source and its info label.
            tile.Start_button = start.GetComponent<Button>();
            tile.BGM = menu.BGM;
            tile.game_info_txt = menu.game_info_txt;
        }
        Art(Make("Logo1"), "Logo1").gameObject.AddComponent<Logo1>();
        Art(Make("Logo2"), "Logo2").gameObject.AddComponent<Logo2>();

        level.Stats = Window("Levels window", "Close");
        Stats stats = level.Stats.gameObject.AddComponent<Stats>();
        stats.Game01 = Label("Game01", "", stats.gameObject);
        stats.Game02 = Label("Game02", "", stats.gameObject);
        stats.Game03 = Label("Game03", "", stats.gameObject);
        stats.Game04 = Label("Game04", "", stats.gameObject);

        menu.Setting_window = Window("Setting window", "Close");
        // One white and one black sprite are shared by both toggles.
        Sprite white = new Sprite { name = "White" }, black = new Sprite { name = "Black" };
        // Each toggle object carries its own Button, Image and Text, and the Text is what the
        // tests read back as ON or OFF.
        Sound_setting music = Make("Music", menu.Setting_window.gameObject).AddComponent<Sound_setting>();
        music.This_ = Press(music.gameObject, music.Sound_Onoff);
        music.gameObject.AddComponent<Image>();
        (music.White, music.Black, music.OnOff_txt) = (white, black, music.gameObject.AddComponent<Text>());
        Click_sound_setting sound = Make("Sound", menu.Setting_window.gameObject).AddComponent<Click_sound_setting>();
        sound.This_ = Press(sound.gameObject, sound.Sound_Onoff);
        sound.gameObject.AddComponent<Image>();
        (sound.White, sound.Black, sound.OnOff_txt) = (white, black, sound.gameObject.AddComponent<Text>());
        Press(Make("Reset", menu.Setting_window.gameObject), menu.Reset_data);

        level.Help_image = Window("Help window", "Close");
        Help help = level.Help_image.gameObject.AddComponent<Help>();
        help.Help_message = Label("Help message", "", help.gameObject);
        // Each lambda captures help and passes a fixed step number.
        Press(Make("Step 1", help.gameObject), () => help.Set_Help_text(1));
        Press(Make("Step 2", help.gameObject), () => help.Set_Help_text(2));

        menu.Quit_window = Quit_window(menu.Quit_game);
    }

    static void Main_03_scene()
    {
        Main_03 game = Make("Main_03").AddComponent<Main_03>();
        game.Clock_sound = Sound("Clock sound");
        game.start_sound = Sound("Start sound");
        game.end_sound = Sound("End sound");
        game.panpare = Sound("Panpare");
        click = game.button_click_sound = Sound("Click sound");
        game.Show_Time = Label("Countdown", "");
        game.Elapsed_Time_txt = Label("Time", "");
        game.Stage_message = Label("Stage message", "");
        // The click sound was assigned above, before this first Press.
        game.Start_button = Press(Make("Start"), game.Show_Answer);
        // Closing the tutorial hides it and then calls Reset_stage.
        game.Tutorial = Window("Tutorial", "Close", game.Reset_stage);
        Press(Make("Show", game.Tutorial.gameObject), game.Show_Answer_tutorial);
        Press(Make("Hide", game.Tutorial.gameObject), game.Blind_Answer_tutorial);
        game.Quit_window = Quit_window(game.Quit_to_main);

        GameObject board = Make("Numbers");
        Sprite blind = new Sprite { name = "Blind" };
        // The tile count is the length of game.Numbers. Tiles are named "1" upward, with myNum
        // matching the name.
        for (int i = 0; i < game.Numbers.Length; i++)
        {
            numbers tile = Make("" + (i + 1), board).AddComponent<numbers>();
            tile.myNum = i + 1;
            tile.MyImage = Art(tile.gameObject, tile.gameObject.name).sprite;
            tile.Blind_image = blind;
            // Tile and cursor radii add up to 0.5 world units, so the two touch while their
            // centres are less than 96 pixels apart.
            tile.gameObject.AddComponent<Collider2D>().radius = 0.45f;
            game.Numbers[i] = tile.gameObject;
        }

        GameObject cursor = Make("Cursor");
        cursor.AddComponent<Main_cursor>();
        cursor.AddComponent<Collider2D>().radius = 0.05f;
        Art(cursor, "Cursor");
        // Main_cursor was added before Test, so it receives each message first.
        cursor.AddComponent<Test>();
    }

    static void Main_04_scene()
    {
        Main_04 game = Make("Main_04").AddComponent<Main_04>();
        game.Clock_sound = Sound("Clock sound");
        game.start_sound = Sound("Start sound");
        game.panpare_sound = Sound("Panpare");
        game.end_sound = Sound("End sound");
        click = game.button_click_sound = Sound("Click sound");
        game.Num01 = Label("Num01", "?");
        game.Num02 = Label("Num02", "?");
        game.Num03 = Label("Num03", "?");
        game.Operator = Label("Operator", "+");
        game.Line = Make("Line").AddComponent<Image>();
        game.Elapsed_Time_txt = Label("Time", "");
        game.Stage_message = Label("Stage message", "");
        game.Start_button = Press(Make("Start"), game.Start_Level);
        game.Submit_button = Press(Make("Submit"), game.Submit);

        game.Answers = Make("Answers").AddComponent<Image>();
        string[] slots = { "Ones", "Tens", "Hundreds", "Thousands" };
        Button[] digits = new Button[4];
        // Counts down, so Thousands is made first and Ones last; My_num and the cyphers index run
        // from Ones = 0 to Thousands = 3.
        for (int i = 3; i >= 0; i--)
        {
            Cyphers slot = Make(slots[i], game.Answers.gameObject).AddComponent<Cyphers>();
            slot.My_num = i;
            digits[i] = Press(slot.gameObject, slot.Set_cypher);
            game.cyphers[i] = slot.gameObject.AddComponent<Text>();
        }
        (game.digit01, game.digit02, game.digit03, game.digit04) = (digits[3], digits[2], digits[1], digits[0]);
        for (int n = 0; n < 10; n++)
        {
            // The ten pad buttons are named "0" to "9" and all share the same cyphers array.
            Num_buttons pad = Make("" + n, game.Answers.gameObject).AddComponent<Num_buttons>();
            pad.MyNum = n;
            pad.Cyphers = game.cyphers;
            Press(pad.gameObject, pad.SetNumbers);
        }

        // Closing this tutorial hides it and then calls Reset_.
        game.Tutorial = Window("Tutorial", "Close", game.Reset_);
        Press(Make("Show", game.Tutorial.gameObject), game.Problem_make_tutoroial);
        Press(Make("Hide", game.Tutorial.gameObject), game.Blind_num);
        game.Quit_window = Quit_window(game.Quit_to_main);
    }
}
