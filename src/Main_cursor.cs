using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Makes this object follow the pointer in world space.
/// </summary>
public class Main_cursor : MonoBehaviour {
    Vector3 mousePos;
    Vector3 Pos;

    int xPos;
    int yPos;

    // Use this for initialization
    void Start () {
		
	}

    private void OnEnable()
    {

    }

    // Update is called once per frame
    void Update () {
        mousePos = Input.mousePosition;
        Pos = Camera.main.ScreenToWorldPoint(mousePos);
        // z is flattened to 0 because ScreenToWorldPoint returns the camera's z, which would place
        // the object off the 2D plane.
        Pos.z = 0;
        transform.position = Pos;
    }



}
