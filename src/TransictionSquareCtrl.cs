/*
 * Handles scene changes. Public methods start async loads of scenes named in inspector fields. In
 * the menu, where the Database phase_name is "menu", Start preloads the forward scene with
 * activation held back, and LoadSceneFor releases it. In other phases a load reports its
 * percentage through loading events and activates itself. Start also plays a camera animation only
 * on first entry and then clears that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class TransictionSquareCtrl : MonoBehaviour
{
    Animator myAnimator;
    AsyncOperation asyncLoad;
    int      loadStatus = 0;

    public string scene_for_name = "optional";
    public string scene_back_name = "optional";
    public string scene_fase2_name = "optional";
    public string scene_fase3_name = "optional";
    public string scene_fase4_name = "optional";
    public string scene_fase5_name = "optional";
    public string scene_fase6_name = "optional";

    public bool move_camera = true;

    void Start()
    {
        if (move_camera)
        {

            myAnimator = GetComponent<Animator>();
            if (Database.instance.DbGet_FirstIn())
            {
                myAnimator.SetTrigger("start_move_camera");
            }

            // The flag is cleared after the check, so the camera animation plays only on the first
            // entry.
            Database.instance.DbUpdate_FirstIn(false);

            if (Database.instance.phase_name == "menu")
            {
                StartCoroutine(LoadYourAsyncScene(scene_for_name));
            }
        }

    }

    /// <summary>
    /// In the menu this releases the load that Start already began, rather than starting a new one.
    /// </summary>
    public void LoadSceneFor()
    {
        
        if (Database.instance.phase_name == "menu")
        {
            asyncLoad.allowSceneActivation = true;
        }
        else
        {
            StartCoroutine(LoadYourAsyncScene(scene_for_name));
        }
    }

    public void LoadSceneBack()
    {
        StartCoroutine(LoadYourAsyncScene(scene_back_name));
    }

    public void Loadfase2()
    {
        StartCoroutine(LoadYourAsyncScene(scene_fase2_name));
    }

    public void Loadfase3()
    {
        StartCoroutine(LoadYourAsyncScene(scene_fase3_name));
    }

    public void Loadfase4()
    {
        StartCoroutine(LoadYourAsyncScene(scene_fase4_name));
    }

    public void Loadfase5()
    {
        StartCoroutine(LoadYourAsyncScene(scene_fase5_name));
    }

        public void Loadfase6()
    {
        StartCoroutine(LoadYourAsyncScene(scene_fase6_name));
    }


    /// <summary>
    /// Stores the active scene name in PlayerPrefs before loading the scene named "restart", so
    /// that scene can read which scene to return to.
    /// </summary>
    public void LoadRestart()
    {
        string last_scene = SceneManager.GetActiveScene().name;
        PlayerPrefs.SetString("LastScene", last_scene);
        PlayerPrefs.Save();
        Application.LoadLevel("restart");
    }



    IEnumerator LoadYourAsyncScene(string name)
    {
        yield return null;

        //Begin to load the Scene you have specified.
        asyncLoad = SceneManager.LoadSceneAsync(name);

        //Don't let the Scene activate until you allow it to.
        if (Database.instance.phase_name == "menu")
        {
            // While activation is held back, Unity stops the load at progress 0.9 until
            // allowSceneActivation is set to true.
            asyncLoad.allowSceneActivation = false;
        }

        //When the load is still in progress, report the progress
        while (!asyncLoad.isDone)
        {
            if (Database.instance.phase_name != "menu")
            {
                // Progress is turned into a whole percentage, so 0.456 becomes 45. An event is
                // sent only when the percentage rises.
                if ((int)(asyncLoad.progress * 100) > loadStatus)
                {
                    loadStatus = (int)(asyncLoad.progress * 100);
                    EventManager.TriggerEvent("LoadindProcess", loadStatus.ToString());
                }

                // Progress of 0.9 means loading has finished and only activation remains, so the
                // scene is allowed to activate.
                if (asyncLoad.progress >= 0.9f)
                {
                    asyncLoad.allowSceneActivation = true;
                }
            }
            yield return null;
        }
    }

}
