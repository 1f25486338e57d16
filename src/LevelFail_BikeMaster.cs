/*
 * When enabled, the fail screen restores normal time, slides objectsType1 in from 100 units to the
 * left and scales objectsType2 up from zero one after another. It also shows a random fail line
 * and plays the fail sound. Replay reloads the current scene, and GoHome loads the main menu and
 * resets the fail count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFail_BikeMaster : MonoBehaviour {
    public GameObject[] objectsType1;
	public GameObject[] objectsType2;
    public Text textToShow;
    float val = 100;

    string[] failText = {"Try  again now!","You Failed!","Track Crash!","Bike Busted!"};

    void OnEnable()
    {
        Time.timeScale = 1;
        foreach (GameObject g in objectsType1)
        {
            iTween.MoveFrom(g, iTween.Hash("x", g.transform.position.x - val, "time", 0.5f, "delay", 0f));
        }

		float delay = 0.5f;
		
		foreach (GameObject g in objectsType2)
		{
			iTween.ScaleFrom(g, iTween.Hash("Scale", Vector3.zero, "time", 1f, "delay", delay));
			// Each item starts 0.2 s after the last; the third starts at 0.9 s.
			delay += 0.2f;
		}
        
        textToShow.text = failText[Random.Range(0, failText.Length)];
        if (Audiomanger.Obj)
        {
            Audiomanger.Obj.Levelfailsound();
        }
    }
	public void Close () {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void Open()
    {
        gameObject.SetActive(true);
       
		
    }
    public void Replay() {
        
        Close();
        Application.LoadLevel(Application.loadedLevel);

    }

    public void GoHome() {
        loading.LoadTheLevel("MainMenu");
        GameController.totalFails = 0;
    }
}
