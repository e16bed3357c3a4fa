using UnityEngine;

/// <summary>
/// Selects which answer digit slot the number buttons write to.
/// </summary>
public class Cyphers : MonoBehaviour {
    public int My_num;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Set_cypher()
    {
        // My_num must be 0 to 3, since it indexes Decimals and the Cyphers texts.
        Main_04.s.Decimal_num = My_num;
    }
}
