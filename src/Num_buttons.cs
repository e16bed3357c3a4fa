using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Writes MyNum into the digit slot chosen in Main_04.Decimal_num, on screen and in Decimals.
/// </summary>
public class Num_buttons : MonoBehaviour {
    public int MyNum;
    public Text[] Cyphers = new Text[4];

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetNumbers()
    {
        // Decimal_num must be 0 to 3, or both arrays go out of range.
        Cyphers[Main_04.s.Decimal_num].text = "" + MyNum;
        Main_04.s.Decimals[Main_04.s.Decimal_num] = MyNum;
    }
}
