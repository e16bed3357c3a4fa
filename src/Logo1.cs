using UnityEngine;

/// <summary>
/// Makes the logo pulse in transparency between roughly 150 and 255 alpha, moving 3 per frame.
/// </summary>
public class Logo1 : MonoBehaviour {
    int a;
    int sum;
    // Use this for initialization
    void Start () {
        a = 150;
        sum = 3;
    }

    private void OnEnable()
    {
        a = 150;
        sum = 3;
    }
    // Update is called once per frame
    void Update () {


        a += sum;
        // The value goes one step past the bound before turning back; the highest is 255, which
        // still fits the byte cast.
        if ( a > 254)
        {
            sum = -3;
        }
        else if ( a < 150)
        {
            sum = 3;
        }

        GetComponent<SpriteRenderer>().material.color = new Color32(255, 255, 255, (byte)a);

    }
}
