using UnityEngine;

/// <summary>
/// Makes the logo pulse in transparency between roughly 150 and 255 alpha, moving 3 per frame.
/// </summary>
public class Logo1 : MonoBehaviour {
    int alpha;
    int step;
    // Use this for initialization
    void Start () {
        alpha = 150;
        step = 3;
    }

    private void OnEnable()
    {
        alpha = 150;
        step = 3;
    }
    // Update is called once per frame
    void Update () {


        alpha += step;
        // The value goes one step past the bound before turning back; the highest is 255, which
        // still fits the byte cast.
        if ( alpha > 254)
        {
            step = -3;
        }
        else if ( alpha < 150)
        {
            step = 3;
        }

        GetComponent<SpriteRenderer>().material.color = new Color32(255, 255, 255, (byte)alpha);

    }
}
