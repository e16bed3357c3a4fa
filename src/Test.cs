/*
 * While the object touches another 2D collider, its sprite is tinted every frame with random
 * channel values from 200 to 254, because the int Random.Range excludes 255. Otherwise it shows
 * plain white. The collision enter and exit callbacks set and clear the flag.
 */
using UnityEngine;

public class Test : MonoBehaviour {
    private int r;
    private int g;
    private int b;

    private bool IsChange = false;

    // Use this for initialization
    void Start () {
        r = 200;
        g = 200;
        b = 200;
        IsChange = false;
    }
	
	// Update is called once per frame
	void Update () {
		if(IsChange)
        {
            r = Random.Range(200, 255);
            g = Random.Range(200, 255);
            b = Random.Range(200, 255);             
            GetComponent<SpriteRenderer>().material.color = new Color32((byte)r, (byte)g, (byte)b, 255);
        }
        else
        {
            GetComponent<SpriteRenderer>().material.color = new Color32(255, 255, 255, 255);
        }
	}

    private void OnCollisionEnter2D()
    {
        IsChange = true;
    }

    private void OnCollisionExit2D()
    {
        IsChange = false;
    }
}
