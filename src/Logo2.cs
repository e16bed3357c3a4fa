using UnityEngine;

/// <summary>
/// Same pulse as Logo1, but at twice the speed.
/// </summary>
public class Logo2 : MonoBehaviour {
    int alpha;
    int step;
    // Use this for initialization
    void Start () {
        alpha = 150;
        step = 6;
    }

    private void OnEnable()
    {
        alpha = 150;
        step = 6;
    }
    // Update is called once per frame
    void Update () {


        alpha += step;
        // With a step of 6, the value peaks at 258; it is capped at 255 so the byte cast does not
        // wrap.
        if ( alpha > 254)
        {
            step = -6;
        }
        else if ( alpha < 150)
        {
            step = 6;
        }

        GetComponent<SpriteRenderer>().material.color = new Color32(255, 255, 255, (byte)Mathf.Min(alpha, 255));

    }
}
