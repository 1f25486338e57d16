/*
 * Reacts when the bike's collision body enters this trigger. In editor mode it advances the
 * tutorial while help mode is on. Otherwise it reports level completion at this position, skipping
 * the report when the level is already marked completed.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour {

    public bool isEditor;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (isEditor)
        {
            if (colInfo.name == "BikeCollisionBody" && Tutorialhelp.Obj && Tutorialhelp.HelpMode)
            {
                Tutorialhelp.Helpcount++;
                Tutorialhelp.Obj.Nexthelp();
            }
        }
        else
        {
            if (colInfo.name == "BikeCollisionBody")
            {
                Debug.Log(colInfo.name + "---aaa   " + name);

                if (GameController.isLevelCompleted == false)
                {
                    GameController.NotifyLevelComplete(transform.position);
                }

            }
        }

    }
}
