using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Toggles the button sound. On every enable it shows the state Menu holds.
/// </summary>
public class Click_sound_setting : MonoBehaviour {

    public Button This_;
    public Sprite White;
    public Sprite Black;
    public Text OnOff_txt;
    public bool OnOff;

    private void OnEnable()
    {
        OnOff = Menu.s.Sound_OnOff;
        This_.GetComponent<Image>().sprite = OnOff ? White : Black;
        OnOff_txt.text = OnOff ? "ON" : "OFF";
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Sound_Onoff()
    {
        // The flag flips first, so the branch below applies the new state.
        OnOff = !OnOff;
        if(OnOff ==true)
        {
            This_.GetComponent<Image>().sprite = White;
            OnOff_txt.text = "ON";
            // The mini-game scenes read this flag when enabled to set their mute.
            Menu.s.Sound_OnOff = true;
            Menu.s.Button_sound.mute = false;
        }
        else
        {
            This_.GetComponent<Image>().sprite = Black;
            OnOff_txt.text = "OFF";
            Menu.s.Sound_OnOff = false;
            Menu.s.Button_sound.mute = true;
        }
    }
}
