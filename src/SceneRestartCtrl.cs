/*
 * Loads the scene stored under LastScene in PlayerPrefs, or "map1", in the background and reports
 * progress through LoadindProcess events.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SceneRestartCtrl : MonoBehaviour
{
    private AsyncOperation asyncLoad;
    private int loadStatus;

    void Start()
    {
        string aux_string = PlayerPrefs.GetString("LastScene", null);
        if (aux_string != null) 
        {
            StartCoroutine(LoadYourAsyncScene(aux_string));
        } else {
            StartCoroutine(LoadYourAsyncScene("map1"));
        }

    }
  
    IEnumerator LoadYourAsyncScene(string name)
    {
        // Waits one frame before starting the load.
        yield return null;

        asyncLoad = SceneManager.LoadSceneAsync(name);
        // While activation is held back, Unity stops progress at 0.9. Reaching that point releases
        // activation so the load can finish and isDone becomes true.
        asyncLoad.allowSceneActivation = false;

        while (!asyncLoad.isDone)
        {
            // Sends whole percentages only when they rise, so a progress of 0.45 sends "45" once.
            if(((int)(asyncLoad.progress * 100f)) > this.loadStatus)
            {
                this.loadStatus = (int)(asyncLoad.progress * 100f);
                EventManager.TriggerEvent("LoadindProcess", this.loadStatus.ToString(), "InternalTriggerCtrl");
            }
            if (asyncLoad.progress >= 0.9f)
            {
                this.asyncLoad.allowSceneActivation = true;
            }
            yield return null;
        }
    }

}
