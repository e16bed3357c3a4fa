/*
 * Runs an addition round. Problem_make draws two operands with digit counts taken from the level
 * tables and shows them while a countdown runs. Blind_num then replaces them with "?" marks and
 * unlocks the four digit buttons. Other scripts write into Decimals at the slot chosen through
 * Decimal_num, and Submit assembles those digits and compares them with the sum. Stage_end
 * advances or keeps Level and schedules Reset_, and Quit_to_main saves Level to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main_04 : MonoBehaviour {

    public Image Tutorial;
    public static Main_04 s;

    public Button digit01;
    public Button digit02;
    public Button digit03;
    public Button digit04;

    public Image Line;

    public Image Quit_window;

    public int Decimal_num;
    bool IsShowAnswer;
    bool IsPlaying;

    float Elapsed_time;
    int hundredths;
    public Text Elapsed_Time_txt;
    public Button Start_button;
    public Button Submit_button;

    public AudioSource Clock_sound;
    public AudioSource start_sound;
    public AudioSource panpare_sound;
    public AudioSource end_sound;
    public AudioSource button_click_sound;


    int Num01_int;
    int Num02_int;
    int Max_;
    int Min_;
    public Text Num01;
    public Text Num02;
    public Text Num03;

    public Text Operator;

    public Text Stage_message;
    public Image Answers;


    public int Answer_Input;
    public int Answer_genuine;


    // 숫자 위치 정하기.
    public int Level;
    /// <summary>
    /// Digits entered by the player, with index 0 as the ones place (see Submit). Num_buttons
    /// writes the value at Decimal_num, and Cyphers chooses that index.
    /// </summary>
    public int[] Decimals = new int[4] ;
    public Text[] cyphers = new Text[4];

    /// <summary>
    /// These tables are indexed by Level 0–19 and give the digit count of each operand and the
    /// seconds the operands stay visible.
    /// </summary>
    public int[] Num01_decimal_level = new int[20] {1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3};
    public int[] Num02_decimal_level = new int[20] {1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3};
    public float[] Show_time_level = new float[20] { 3, 2, 1, 3, 2, 1, 5, 4, 3, 2, 6, 5, 4, 3, 2, 7, 6, 5, 4, 3};


    private void Awake()
    {
        s = this;
        Level = 0;
    }

    private void OnEnable()
    {
        Tutorial.gameObject.SetActive(false);
        // The tutorial shows only while Menu's flag, read in its Awake, is 0.
        if (Menu.s.firsttimeChecked04 == 0)
        {
            Tutorial.gameObject.SetActive(true);
            PlayerPrefs.SetInt("First04", 1);
        }
        Level = PlayerPrefs.GetInt("Game04");
        // Digit entry starts at the ones place.
        Decimal_num = 0;
        // Reset(false) gives the idle layout with the level message before a round.
        Reset(false);
        Start_button.gameObject.SetActive(true);
        if (Menu.s.Sound_OnOff == true)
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
        Clock_sound.mute = mute;
        start_sound.mute = mute;
        panpare_sound.mute = mute;
        end_sound.mute = mute;
        button_click_sound.mute = mute;
    }
    void Start () {

    }
    /// <summary>
    /// Tutorial copy of Problem_make's generation. It leaves IsPlaying false and schedules no hide,
    /// so Blind_num has to be called separately, and it then plays no start sound.
    /// </summary>
    public void Problem_make_tutoroial()
    {
        Reset(true);
        switch (Num01_decimal_level[Level])
        {
            case 0:
                Min_ = 0;
                Max_ = 9;
                break;
            case 1:
                Min_ = 1;
                Max_ = 9;
                break;
            case 2:
                Min_ = 11;
                Max_ = 99;
                break;
            case 3:
                Min_ = 107;
                Max_ = 999;
                break;

        }
        // Random.Range with ints excludes the max, so a 1-digit operand is 1–8, a 2-digit one
        // 11–98 and a 3-digit one 107–998.
        Num01_int = Random.Range(Min_, Max_);
        Num01.text = "" + Num01_int;

        switch (Num02_decimal_level[Level])
        {
            case 0:
                Min_ = 0;
                Max_ = 9;
                break;
            case 1:
                Min_ = 1;
                Max_ = 9;
                break;
            case 2:
                Min_ = 11;
                Max_ = 99;
                break;
            case 3:
                Min_ = 107;
                Max_ = 999;
                break;

        }
        Num02_int = Random.Range(Min_, Max_);
        Num02.text = "" + Num02_int;

        Answer_genuine = Num01_int + Num02_int;

        Elapsed_time = Show_time_level[Level];
    }

    void Update ()
    {

        if (IsPlaying)
        {
            // The countdown runs on the frame time; once it passes zero it only hides the timer
            // text and does not end the round.
            Elapsed_time -= Time.deltaTime;
            hundredths = Mathf.FloorToInt(Elapsed_time * 100);
            if (Elapsed_time > 0)
            {
                Elapsed_Time_txt.text = (hundredths / 100) + "." + ((hundredths / 10) % 10);
            }

            else
            {
                Elapsed_Time_txt.gameObject.SetActive(false);
            }
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            Quit_window.gameObject.SetActive(true);
        }
    }

    void Reset(bool OnOff)
    {
        // The digit buttons stay locked until Blind_num, so no answer can be entered while the
        // operands are visible.
        digit01.interactable = false;
        digit02.interactable = false;
        digit03.interactable = false;
        digit04.interactable = false;

        // true gives the in-round layout (submit button, answer panel, timer) and false the idle
        // one with the level message.
        Submit_button.gameObject.SetActive(OnOff);
        Stage_message.gameObject.SetActive(!OnOff);
        Stage_message.text = "Level : " + (Level+1);

        Num03.gameObject.SetActive(!OnOff);
        Answers.gameObject.SetActive(OnOff);
        Elapsed_Time_txt.gameObject.SetActive(OnOff);

        // Clears all four slots, so a new answer starts as 0000.
        for (int i=0;i<4;i++)
        {
            cyphers[i].text = "" + 0;
            Decimals[i] = 0;
        }

        IsPlaying = false;

        Num01.text = "?";
        Num02.text = "?";

    }
    void Problem_make()
    {
        Reset(true);
        switch (Num01_decimal_level[Level])
        {
            case 0:
                Min_ = 0;
                Max_ = 9;
                break;
            case 1:
                Min_ = 1;
                Max_ = 9;
                break;
            case 2:
                Min_ = 11;
                Max_ = 99;
                break;
            case 3:
                Min_ = 107;
                Max_ = 999;
                break;

        }
        // At level 10 the operands have 3 and 2 digits, so the sum runs from 118 to 1096. Two
        // 3-digit operands stay at or below 1996, which fits the four digit slots.
        Num01_int = Random.Range(Min_, Max_);
        Num01.text = "" + Num01_int;

        switch (Num02_decimal_level[Level])
        {
            case 0:
                Min_ = 0;
                Max_ = 9;
                break;
            case 1:
                Min_ = 1;
                Max_ = 9;
                break;
            case 2:
                Min_ = 11;
                Max_ = 99;
                break;
            case 3:
                Min_ = 107;
                Max_ = 999;
                break;

        }
        Num02_int = Random.Range(Min_, Max_);
        Num02.text = "" + Num02_int;

        Answer_genuine = Num01_int + Num02_int;

        // At level 6 this is 5 seconds. Blind_num is scheduled 0.1 seconds earlier, at 4.9
        // seconds, so the operands hide just before the countdown reaches zero.
        Elapsed_time = Show_time_level[Level];

        IsPlaying = true;
        Invoke("Blind_num", Elapsed_time-0.1f);
        Clock_sound.Play();
    }

    public void Submit()
    {
        int n = 0;
        // The loop runs from the highest slot down. Decimals {3,2,1,0} builds 0, then 1, then 12,
        // then 123, so slot 0 is the ones digit.
        for(int i = 3; i>=0; i--)
        {
            n *= 10;
            n += Decimals[i];
        } 

        // Only an exact match clears the round.
        if(Answer_genuine==n)
        {
           Stage_end(true);
        }
        else
        {
            Stage_end(false);
        }
    }


    void Stage_end(bool IsClear)
    {
        // The round is over: Submit goes and a hide still pending is dropped.
        Submit_button.gameObject.SetActive(false);
        CancelInvoke("Blind_num");
        Stage_message.gameObject.SetActive(true);
        Elapsed_Time_txt.gameObject.SetActive(false);
        Clock_sound.Stop();
        if (IsClear)
        {
            // Level is capped at 19, the last index of the level tables. A failed round keeps the
            // level.
            Level++;
            Level = Mathf.Min(19, Level);
            Stage_message.text = "Success!!";
            panpare_sound.Play();
            
        }
        else
        {
            Stage_message.text = "Failed";
            end_sound.Play();
        }
        // Reset_ is found by its name after 1 second. It restores the idle layout and the start
        // button.
        Invoke("Reset_", 1.0f);
    }
    public void Reset_()
    {
        Reset(false);
        Start_button.gameObject.SetActive(true);

    }

    /// <summary>
    /// Button handler that generates and starts a round, then hides the start button.
    /// </summary>
    public void Start_Level()
    {
        Problem_make();
        Start_button.gameObject.SetActive(false);
    }

    public void Blind_num()
    {
        // One "?" per digit, so a hidden operand keeps its length on screen. The level tables hold
        // only 1–3, so case 0 is not reached through them.
        switch (Num01_decimal_level[Level])
        {
            case 0:
                Num01.text = "?";
                break;
            case 1:
                Num01.text = "?";
                break;
            case 2:
                Num01.text = "??";
                break;
            case 3:
                Num01.text = "???";
                break;
        }
        switch (Num02_decimal_level[Level])
        {
            case 0:
                Num02.text = "?";
                break;
            case 1:
                Num02.text = "?";
                break;
            case 2:
                Num02.text = "??";
                break;
            case 3:
                Num02.text = "???";
                break;
        }
        // The start sound plays only in a real round. The tutorial path reaches this point with
        // IsPlaying false.
        if (IsPlaying)
        {
            start_sound.Play();
        }
        

        digit01.interactable = true;
        digit02.interactable = true;
        digit03.interactable = true;
        digit04.interactable = true;
    }

    public void Quit_to_main()
    {
        // This method is the only place in the class that saves progress. Scene 0 loads 0.15
        // seconds later.
        PlayerPrefs.SetInt("Game04", Level);
        Invoke("Load_main", 0.15f);

    }
    void Load_main()
    {
        SceneManager.LoadScene(0);
    }
}
