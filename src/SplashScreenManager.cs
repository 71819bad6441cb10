/*
 * Plays a timed splash: coroutine waits drive DOTween moves of the main camera and fades of the
 * white and TV5 sprites, then a looping loading label is shown while the GamePlay scene loads
 * asynchronously. Start also saves IsOkToShowInitialAd as yes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class SplashScreenManager : MonoBehaviour 
{
    AsyncOperation async;

    public Text txtLoading;

    public GameObject TRex;
    public GameObject TV5;
    public GameObject White;

	// Use this for initialization
	void Start () 
    {
        StartCoroutine(HandleSplashScreen());
        
        PlayerPrefs.SetString("IsOkToShowInitialAd", "yes");
        PlayerPrefs.Save();
	}

    IEnumerator HandleSplashScreen()
	{
        Camera.main.transform.DOLocalMoveX(10.9f, 1.85f);

        // Waits count from when each tween starts, so 3.35 idle seconds follow the 1.85-second
        // pan.
        yield return new WaitForSeconds(5.2f);

        Camera.main.transform.DOLocalMoveY(-2f, 1f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(4f);

        White.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 0.5f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(1f);

        TV5.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(1f);

            txtLoading.gameObject.SetActive(true);
            StartCoroutine(textLoading());
            StartCoroutine(LoadALevel());
	}

	IEnumerator LoadALevel()
	{
        // The scene activates as soon as loading ends, which closes the splash at that point.
        async = Application.LoadLevelAsync("GamePlay");

		yield return async;

	}
	
    IEnumerator textLoading()
    {
        txtLoading.text = "LOADING.";

        yield return new WaitForSeconds(0.3f);

        txtLoading.text = "LOADING..";

        yield return new WaitForSeconds(0.3f);

        txtLoading.text = "LOADING...";

        yield return new WaitForSeconds(0.3f);

        txtLoading.text = "LOADING....";

        yield return new WaitForSeconds(0.3f);

        txtLoading.text = "LOADING.....";

        yield return new WaitForSeconds(0.3f);

        txtLoading.text = "LOADING......";

        yield return new WaitForSeconds(0.3f);

        // Restarts itself, cycling one to six dots every 1.8 seconds until the scene change
        // destroys this object.
        StartCoroutine(textLoading());
    }
    
}
