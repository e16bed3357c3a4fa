/*
 * Holds the menu state other scripts read through the static s: the sound and music flags, the
 * selected stage number, per-game first-time flags, and saved levels read from PlayerPrefs in
 * Awake. Set_stageNum maps stage numbers 1–7 to a label. Reset_data zeroes the saved keys, which
 * are the same "GameNN" and "FirstNN" keys the game scenes and Stats use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Menu : MonoBehaviour {
    public bool BGM_OnOff;
    public bool Sound_OnOff;
    public AudioSource BGM;
    public AudioSource Button_sound;
    public static Menu s;


    public int Stage_num;
    public Image Quit_window;
    public Image Setting_window;

    public Text game_info_txt;

    public int Level01;
    public int Level02;
    public int Level03;
    public int Level04;
    public int firsttimeChecked01;
    public int firsttimeChecked02;
    public int firsttimeChecked03;
    public int firsttimeChecked04;
    
    private void Awake()
    {
        // Each key reads 0 until it is set. 0 makes the matching game show its tutorial on enable.
        firsttimeChecked01 = PlayerPrefs.GetInt("First01");
        firsttimeChecked02 = PlayerPrefs.GetInt("First02");
        firsttimeChecked03 = PlayerPrefs.GetInt("First03");
        firsttimeChecked04 = PlayerPrefs.GetInt("First04");
        Debug.Log(firsttimeChecked01);
        // The game scenes' OnEnable reads Menu.s, so this assignment has to have run before they
        // enable.
        s = this;
        Quit_window.gameObject.SetActive(false);
        Level01 = PlayerPrefs.GetInt("Game01");
        Level02 = PlayerPrefs.GetInt("Game02");
        Level03 = PlayerPrefs.GetInt("Game03");
        Level04 = PlayerPrefs.GetInt("Game04");


    }
    /// <summary>
    /// Every enable resets both sound flags to on and selects Help (7); the settings buttons show
    /// these flags.
    /// </summary>
    private void OnEnable()
    {
        if(!BGM.isPlaying)
        {
            BGM.Play();
        }
        
        BGM_OnOff = true;
        Sound_OnOff = true;
        Stage_num = 7;
    }
    // Use this for initialization
    void Start () {
		

	}
	
	// Update is called once per frame
	void Update ()
    {

        if (Input.GetKey(KeyCode.Escape))
        {
            Quit_window.gameObject.SetActive(true);
        }
    }

    public void Quit_game()
    {
        Application.Quit();
    }

    public void Reset_data()
    {
        // Only PlayerPrefs changes here. The fields above keep the values loaded in Awake until
        // Menu wakes again.
        PlayerPrefs.SetInt("Game01", 0);
        PlayerPrefs.SetInt("Game02", 0);
        PlayerPrefs.SetInt("Game03", 0);
        PlayerPrefs.SetInt("Game04", 0);
        PlayerPrefs.SetInt("First01", 0);
        PlayerPrefs.SetInt("First02", 0);
        PlayerPrefs.SetInt("First03", 0);
        PlayerPrefs.SetInt("First04", 0);
    }

    public void Set_stageNum(int n)
    {
        // A value outside 1–7 is stored but leaves the label unchanged.
        Stage_num = n;
        switch(Stage_num)
        {
            case 1:
                game_info_txt.text = "Calculation";
                break;
            case 2:
                game_info_txt.text = "Location";
                break;
            case 3:
                game_info_txt.text = "Concentration";
                break;
            case 4:
                game_info_txt.text = "Ordered position";
                break;
            case 5:
                game_info_txt.text = "Levels";
                break;
            case 6:
                game_info_txt.text = "Setting";
                break;
            case 7:
                game_info_txt.text = "Help";
                break;

        }
    }
}
