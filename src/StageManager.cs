/*
 * Runs inside a stage scene. If sound is on, Start plays one of five random background tracks, and
 * it schedules the banner ad to hide after 60 s; OnDestroy also hides it. Each frame, the back key
 * opens the pause panel through Panel_GamePause_Move's static flags. Once a pause or game-over
 * panel has landed, the back key leaves for the current level's stage-select scene.
 */
using UnityEngine;
using System.Collections;

public class StageManager : MonoBehaviour 
{
    public AudioClip[] playBgm;

    public AdmobLoad admobLoad;

    void Start()
    {
		if( Parameter.isSound )
		{
	        // Integer Range(0, 5) excludes 5, giving indexes 0 to 4, so playBgm needs at least
	        // five clips.
	        int random = Random.Range(0, 5);
	        Debug.Log("StageManager.cs : Play BGM, AudioClip index is " + random);
	        GetComponents<AudioSource>()[0].loop = false;
	        GetComponents<AudioSource>()[0].clip = playBgm[random];
	        GetComponents<AudioSource>()[0].volume = 0.75f;
	        GetComponents<AudioSource>()[0].Play();
		}

        // Invoke finds hideAdmob by name, so renaming that method breaks this call; the 60 s delay
        // counts scaled time.
        Invoke("hideAdmob", 60);
    }

    void hideAdmob()
    {
        Debug.Log("hideAdmob________________");
        admobLoad.HideBanner();
    }

    IEnumerator HideAdmobAd()
    {
        Debug.Log("________________  HideAdmobAd()");
        yield return new WaitForSeconds(5f);
        admobLoad.HideBanner();
    }

    void OnDestroy()
    {
        Debug.Log("OnDestroy() / call - hideAdmob" );
        admobLoad.HideBanner();
    }

    void Update()
    {
        CheckAndroidBackKey();
    }

    public void CheckAndroidBackKey()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if( !Panel_GamePause_Move.bGamePause ) 
            {
                Panel_GamePause_Move.bGamePause = true;
            }

            // bBackKeyExit becomes true only after the pause panel lands, so the first press
            // pauses and a later press exits.
            if( Panel_GamePause_Move.bBackKeyExit )
            {
                Panel_GamePause_Move.bBackKeyExit = false;
                Panel_GamePause_Move.bGamePause = false;
                ExitToStageSelectMenu();
            }

            if( Panel_GameOver_Move.bBackKeyExit )
            {
                Panel_GameOver_Move.bGameOver = false;
                Panel_GameOver_Move.bBackKeyExit = false;
                ExitToStageSelectMenu();
            }
        }
    }

	private void ExitToStageSelectMenu()
	{
		// Restores time first, since a landed panel may have frozen it and the scale carries into
		// the next scene.
		Time.timeScale = 1;

		if (Parameter.CurrentLevel == ConstParam.LEVEL_GRAY)
		{
			Application.LoadLevel("02_StageSelect_Gray");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_YELLOW)
		{
			Application.LoadLevel("02_StageSelect_Yellow");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_BLUE)
		{
			Application.LoadLevel("02_StageSelect_Blue");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_GREEN)
		{
			Application.LoadLevel("02_StageSelect_Green");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_RED)
		{
			Application.LoadLevel("02_StageSelect_Red");
		}
		else if (Parameter.CurrentLevel == ConstParam.LEVEL_BLACK)
		{
			Application.LoadLevel("02_StageSelect_Black");
		}
		else
		{
			Application.LoadLevel("01_Main");
		}
    }
}
