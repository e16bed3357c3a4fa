/*
 * Runs one memory round at a time. Show_Answer scatters the first Problem_num_level[Level] tiles
 * and starts a countdown. When it ends, Update hides the tiles and switches to an upward solve
 * timer. Each tile touched reports its order to Check_Answer. The round ends on the last correct
 * tile or on the first wrong one, and Stage_end then schedules Reset_stage. Level is written to
 * PlayerPrefs only in Quit_to_main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main_03 : MonoBehaviour {

    public Image Tutorial;

    public AudioSource Clock_sound;
    public AudioSource start_sound;
    public AudioSource end_sound;
    public AudioSource panpare;
    public AudioSource button_click_sound;


    /// <summary>
    /// Set in Awake; numbers reaches the running round through this.
    /// </summary>
    public static Main_03 s;
    public Text Elapsed_Time_txt;
    public Text Show_Time;
    public Image Quit_window;
    public Button Start_button;
    public Text Stage_message;

    /// <summary>
    /// Pool of tiles. A round uses the first Problem_num_level[Level] entries, which is at most 10,
    /// while Reset_stage clears every entry.
    /// </summary>
    public GameObject[] Numbers = new GameObject[23];

    public float Elapsed_time;
    public bool IsShowAnswer;
    public bool IsPlaying;

    int hundredths;
    int Level;
    /// <summary>
    /// These tables are indexed by Level 0–19 and give the tile count and the seconds the tiles
    /// stay visible. Level 4, for example, shows 4 tiles for 2.5 seconds.
    /// </summary>
    int[] Problem_num_level = new int[20] {3,3,3,4,4,4,5,5,5, 6,6,6, 7,7,7, 8,8,8, 9,10 };
    int Check_num;

    float[] Show_time_level = new float[20] { 3, 2.5f, 2, 3, 2.5f, 2, 3, 2.5f, 2, 3, 2.5f, 2, 3, 2.5f, 2, 3, 2.5f, 2, 2, 1.5f};
    float xPos;
    float yPos;

    private void Awake()
    {
        s = this;
        Level = 0;
    }
    private void OnEnable()
    {
        Tutorial.gameObject.SetActive(false);
        // This flag is the value Menu read in its Awake. The First03 key written here only changes
        // what Menu reads the next time it wakes.
        if(Menu.s.firsttimeChecked03==0)
        {
            Tutorial.gameObject.SetActive(true);
            PlayerPrefs.SetInt("First03", 1);
        }

        // A missing key reads as 0, which is the first level.
        Level = PlayerPrefs.GetInt("Game03");
        Reset_stage();
        // All five sources are muted when Menu's button-sound flag is off.
        if(Menu.s.Sound_OnOff==true)
        {
            Sound_OnOff(false);
        }
        else
        {
            Sound_OnOff(true);
        }
    }
    void Sound_OnOff(bool mute)
    {
        start_sound.mute = mute;
        button_click_sound.mute = mute;
        Clock_sound.mute = mute;
        panpare.mute = mute;
        end_sound.mute = mute;
    }
    void Start() {
        
    }
    
    void Update()
    {
        if (IsShowAnswer)
        {
            // Counts by the frame time, so the countdown tracks seconds.
            Elapsed_time -= Time.deltaTime;
            // With 2.47 seconds left, hundredths is 247 and the text reads "2.4".
            hundredths = Mathf.FloorToInt(Elapsed_time * 100);


            if (Elapsed_time>0)
            {
                Show_Time.text = (hundredths / 100) + "." + ((hundredths / 10) % 10);
            }

            else
            {
                // The tiles are hidden before IsPlaying lets numbers report touches. Elapsed_time,
                // now at or below zero, carries on as the solve timer.
                IsShowAnswer = false;
                Blind_Answer(Problem_num_level[Level]);
                IsPlaying = true;
            }
        }
        
        if(IsPlaying)
        {
            Elapsed_time += Time.deltaTime;
            hundredths = Mathf.FloorToInt(Elapsed_time * 100);
            // Two digits after the point: 237 shows as "2.37".
            Elapsed_Time_txt.text = (hundredths / 100) + "." + ((hundredths / 10) % 10) + "" + hundredths%10;
        }

        // GetKey is true on every frame the key is held, so the window is reopened on each of
        // those frames.
        if(Input.GetKey(KeyCode.Escape))
        {
            Quit_window.gameObject.SetActive(true);
        }
    }


    void Make_numbers(int n)
    {

        for (int i=0;i<n;i++)
        {
            Numbers[i].SetActive(true);
            Make_Position(i);
            Numbers[i].transform.position = new Vector3(xPos, yPos, 0);
        }
    }

    void Make_Position(int n)
    {

        // The first tile has nothing to avoid and takes any spot in the area.
        if (n==0)
        {
            yPos = Random.Range(-4.8f, 4.0f);
            xPos = Random.Range(-2.4f, 2.4f);
        }
        else
        {
            int k = 0;
            Vector2 spot = new Vector2(Random.Range(-2.4f, 2.4f), Random.Range(-4.8f, 4.0f));
            // A candidate spot closer than 1 unit to any tile already placed is redrawn, and the
            // check restarts from tile 0. The loop ends only on a spot clear of every earlier
            // tile.
            while(k<n)
            {
                Vector2 gap = new Vector2(Numbers[k].transform.position.x, Numbers[k].transform.position.y);

                gap = gap - spot;
                if (gap.magnitude < 1)
                {
                    spot = new Vector2(Random.Range(-2.4f, 2.4f), Random.Range(-4.8f, 4.0f));
                    k = 0;
                }
                else
                {
                    k++;
                }
            }

            xPos = spot.x;
            yPos = spot.y;
        }
    }


    public void Show_Answer()
    {
        Start_button.gameObject.SetActive(false);
        Stage_message.gameObject.SetActive(false);

        IsShowAnswer = true;
        Show_Time.gameObject.SetActive(true);

        IsPlaying = false;
        Elapsed_Time_txt.gameObject.SetActive(false);

        // This starts the visible-phase countdown that Update runs down. Check_num 0 means the
        // next expected tile is the one with myNum 1.
        Elapsed_time = Show_time_level[Level];
        Check_num = 0;
        Clock_sound.Play();
        Make_numbers(Problem_num_level[Level]);

    }
    /// <summary>
    /// Tutorial variant. It shows a fixed "3.0" and lays out the tiles but sets no flags, so no
    /// countdown runs.
    /// </summary>
    public void Show_Answer_tutorial()
    {
        Start_button.gameObject.SetActive(false);
        Stage_message.gameObject.SetActive(false);
        Show_Time.gameObject.SetActive(true);
        Show_Time.text = "3.0";
        Make_numbers(Problem_num_level[Level]);

    }
    /// <summary>
    /// Hides the tiles without the start sound and without setting IsPlaying, so numbers ignores
    /// touches afterwards.
    /// </summary>
    public void Blind_Answer_tutorial()
    {
        for(int i=0;i<Problem_num_level[Level];i++)
        {
            Numbers[i].GetComponent<SpriteRenderer>().sprite = Numbers[i].GetComponent<numbers>().Blind_image;
            Numbers[i].GetComponent<numbers>().IsBlind = true;
        }
        Show_Time.gameObject.SetActive(false);
        Elapsed_Time_txt.gameObject.SetActive(true);
    }

    public void Blind_Answer(int n)
    {

        for (int i = 0; i < n; i++)
        {
            Numbers[i].GetComponent<SpriteRenderer>().sprite = Numbers[i].GetComponent<numbers>().Blind_image;
            Numbers[i].GetComponent<numbers>().IsBlind = true;
        }
        Show_Time.gameObject.SetActive(false);
        start_sound.Play();
        Elapsed_Time_txt.gameObject.SetActive(true);
    }

    public void Check_Answer(int n)
    {
        // With 4 tiles, reports of 0, 1, 2, 3 raise Check_num to 4 and end in success. Reporting 2
        // while Check_num is 1 ends the round at once.
        if(n==Check_num)
        {
            Check_num++;
            if(Check_num==Problem_num_level[Level])
            {
                Stage_end();
            }
        }
        else
        {
            Stage_end();
        }
    }

    public void Stage_end()
    {
        Clock_sound.Stop();
        IsPlaying = false;
        Elapsed_Time_txt.gameObject.SetActive(false);
        Stage_message.gameObject.SetActive(true);

        // Level stays at most 19, the last index of the level tables. A failed round keeps the
        // level.
        if (Check_num== Problem_num_level[Level])
        {
            panpare.Play();
            Stage_message.text = "Success!!";
            Level++;
            Level = Mathf.Min(19, Level);
        }
        else
        {
            Stage_message.text = "failed!!";
            end_sound.Play();
        }

        // Invoke finds Reset_stage by its name string, so renaming the method stops the reset
        // without an error.
        Invoke("Reset_stage", 2);
    }

    public void Reset_stage()
    {
        // Deactivating each tile lets numbers.OnEnable restore its face image and collider when
        // the tile is next activated.
        for(int i=0;i<Numbers.Length;i++)
        {
            Numbers[i].transform.position = Vector3.zero;
            Numbers[i].SetActive(false);
        }
        Start_button.gameObject.SetActive(true);
        Stage_message.gameObject.SetActive(true);
        Stage_message.text = "Level : " + (Level+1);
    }

    public void Quit_to_main()
    {
        // This method is the only place in the class that writes progress to PlayerPrefs. Scene 0
        // loads 0.15 seconds later.
        PlayerPrefs.SetInt("Game03", Level);
        Invoke("Load_main", 0.15f);

    }
    void Load_main()
    {
        SceneManager.LoadScene(0);
    }
}
