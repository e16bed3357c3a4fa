/*
 * Reads each game's saved level from PlayerPrefs and shows it counted from 1 out of 20. A saved 4
 * shows "(5/20)", and a missing key reads as 0 and shows "(1/20)".
 */
using UnityEngine;
using UnityEngine.UI;
public class Stats : MonoBehaviour {

    public Text Game01;
    public Text Game02;
    public Text Game03;
    public Text Game04;

    int Level01;
    int Level02;
    int Level03;
    int Level04;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetLevel()
    {
        Level01 = PlayerPrefs.GetInt("Game01");
        Level02 = PlayerPrefs.GetInt("Game02");
        Level03 = PlayerPrefs.GetInt("Game03");
        Level04 = PlayerPrefs.GetInt("Game04");

        Game01.text = "(" + (Level01+1) + "/20)";
        Game02.text = "(" + (Level02 + 1) + "/20)";
        Game03.text = "(" + (Level03 + 1) + "/20)";
        Game04.text = "(" + (Level04 + 1) + "/20)";
    }
}
