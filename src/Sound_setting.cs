using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Toggles the background music. On every enable it shows the state Menu holds.
/// </summary>
public class Sound_setting : MonoBehaviour {

    public Button This_;
    public Sprite White;
    public Sprite Black;
    public Text OnOff_txt;
    public bool OnOff;

    private void OnEnable()
    {
        OnOff = Menu.s.BGM_OnOff;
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
        OnOff = !OnOff;
        if(OnOff ==true)
        {
            This_.GetComponent<Image>().sprite = White;
            OnOff_txt.text = "ON";
            Menu.s.BGM_OnOff = true;
            Menu.s.BGM.mute = false;
        }
        else
        {
            This_.GetComponent<Image>().sprite = Black;
            OnOff_txt.text = "OFF";
            Menu.s.BGM_OnOff = false;
            Menu.s.BGM.mute = true;
        }
    }

}
