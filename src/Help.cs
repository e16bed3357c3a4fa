using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows one of two help steps; any other n leaves the text unchanged.
/// </summary>
public class Help : MonoBehaviour {
    public Text Help_message;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Set_Help_text(int n)
    {
        switch(n) {
            case (1):
                Help_message.text = "1. Select the mode \n (white area)";
                break;
            case (2):
                Help_message.text = "2. Push run button \n (white area)";
                break;
        }
    }
}
