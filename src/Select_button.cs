/*
 * Button handler that copies this button's inspector-set Stage_num into Menu.s and shows the
 * matching label. Start_level later acts on the value stored in Menu, not on this field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Select_button : MonoBehaviour {
    public Button Start_button;
    public AudioSource BGM;
    public Text game_info_txt;

    public int Stage_num;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Select_game()
    {
        // Menu must have woken first, since this writes through Menu.s.
        Menu.s.Stage_num = Stage_num;
        switch (Stage_num)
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
                game_info_txt.text = "Ordered Position";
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
