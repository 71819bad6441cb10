/*
 * Plays a camera sequence and stores the IsOkToShowInitialAd flag in PlayerPrefs. The camera pans
 * to x 10.9 over 1.85 s, then waits 2.8 s and drops linearly to y -2 over 1 s. ChangeScene loads
 * GamePlay 1.35 s after it is called.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MoveTRex : MonoBehaviour
{
	void Start ()
    {
        Camera.main.transform.DOLocalMoveX(10.9f, 1.85f).OnComplete(UpTrex);

        PlayerPrefs.SetString("IsOkToShowInitialAd", "yes");
		PlayerPrefs.Save();
	}

    void UpTrex ()
    {
        Camera.main.transform.DOLocalMoveY(-2f, 1f).SetDelay(2.8f).SetEase(Ease.Linear);
    }

    void ChangeScene ()
    {
        StartCoroutine(ChangeSceneWithDelay());
    }

    IEnumerator ChangeSceneWithDelay()
    {
        yield return new WaitForSeconds(1.35f);
        Application.LoadLevel("GamePlay");
    }
}
