/*
 * Acts on the stage chosen in Menu. Stages 1–4 stop the music and load the scene with that build
 * index after 0.15 seconds. Stage 5 opens the stats panel and refreshes it, 6 opens settings and 7
 * shows the help image. Any other value does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Start_level : MonoBehaviour {

    
    public AudioSource BGM;
    public Image Help_image;
    public Image Stats;
    // Use this for initialization
    void Start () {
		
	}

    private void OnEnable()
    {
        Help_image.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
		
	}

    public void Load_level()
    {

        switch (Menu.s.Stage_num)
        {
            case 1:
                BGM.Stop();
                Invoke("Load_level_", 0.15f);
                break;
            case 2:
                BGM.Stop();
                Invoke("Load_level_", 0.15f);
                break;
            case 3:
                BGM.Stop();
                Invoke("Load_level_", 0.15f);
                break;
            case 4:
                BGM.Stop();
                Invoke("Load_level_", 0.15f);
                break;
            case 5:
                // 정보창 띄우기
                Stats.gameObject.SetActive(true);
                Stats.GetComponent<Stats>().SetLevel();
                break;
            case 6:
                Menu.s.Setting_window.gameObject.SetActive(true);
                break;
            case 7:
                Help_image.gameObject.SetActive(true);
                // 도움말 창 띄우기
                break;
        }
        
    }

    void Load_level_()
    {
        // Stage_num is read when the delayed call runs, and stages 1–4 double as build indexes of
        // the game scenes.
        SceneManager.LoadScene(Menu.s.Stage_num);
    }
}
