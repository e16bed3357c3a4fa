/*
 * Tile for the memory round in Main_03. Enabling it restores its face and collider. A collision
 * while the tile is blind and a round is running reveals it, reports myNum−1 to Check_Answer and
 * disables the collider so the tile counts once.
 */
using UnityEngine;

public class numbers : MonoBehaviour {

    public Sprite Blind_image;
    public Sprite MyImage;
    public bool IsBlind;

    public int myNum;
	// Use this for initialization
	void Start () {
	}
    private void OnEnable()
    {
        IsBlind = false;
        GetComponent<SpriteRenderer>().sprite = MyImage;
        GetComponent<Collider2D>().enabled = true;
    }
    // Update is called once per frame
    void Update () {
		
	}

    private void OnCollisionEnter2D(Collision2D other)
    {
        if(IsBlind && Main_03.s.IsPlaying)
        {
            GetComponent<SpriteRenderer>().sprite = MyImage;
            Main_03.s.Check_Answer(myNum - 1);
            GetComponent<Collider2D>().enabled = false;
        }
    }
}
