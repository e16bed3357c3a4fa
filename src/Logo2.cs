using UnityEngine;

/// <summary>
/// Same pulse as Logo1, but at twice the speed.
/// </summary>
public class Logo2 : MonoBehaviour {
    int a;
    int sum;
    // Use this for initialization
    void Start () {
        a = 150;
        sum = 6;
    }

    private void OnEnable()
    {
        a = 150;
        sum = 6;
    }
    // Update is called once per frame
    void Update () {


        a += sum;
        // With a step of 6, the value peaks at 258; it is capped at 255 so the byte cast does not
        // wrap.
        if ( a > 254)
        {
            sum = -6;
        }
        else if ( a < 150)
        {
            sum = 6;
        }

        GetComponent<SpriteRenderer>().material.color = new Color32(255, 255, 255, (byte)Mathf.Min(a, 255));

    }
}
