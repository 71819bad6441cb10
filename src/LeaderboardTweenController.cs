/*
 * Slides a leaderboard panel in from the right and back out with DOTween over a black backdrop;
 * Show is refused while GameCore's hasOpenPopUp is set, and sets it until hiding completes.
 */
using UnityEngine;
using DG.Tweening;


public class LeaderboardTweenController : MonoBehaviour
{
    public GameObject holder;

    public Vector2 initialPosition;

    public GameObject blackBG;


  
    /// <summary>
    /// Cleared by Show and set only in OnCompleteHiding, so Show is refused until a slide-out has
    /// finished.
    /// </summary>
    bool isOkToShow = true;


    void Start()
    {

        initialPosition = holder.transform.localPosition;
      

    }
    public void Show()
    {
        if(GameCore.Instance.hasOpenPopUp)
        {
            return;
        }

        if(isOkToShow == false)
        {
            return;
        }

        isOkToShow = false;

        holder.SetActive(true);


        // Starts off-screen at local x 800, keeping the rest y captured in Start.
        holder.transform.localPosition = new Vector2(800f, initialPosition.y);
     
        holder.transform.DOLocalMoveX(initialPosition.x, 0.7f).SetEase(Ease.OutBack);
        blackBG.SetActive(true);

        GameCore.Instance.hasOpenPopUp = true;

    }

    public void Hide()
    {

        // Stops a show tween still running and snaps to the rest position, so Hide always slides
        // out from the same point.
        holder.transform.DOKill();
        holder.transform.localPosition = new Vector3(initialPosition.x, initialPosition.y);


        holder.transform.DOLocalMoveX(800f, 0.7f).SetEase(Ease.OutBack).OnComplete(OnCompleteHiding);

        blackBG.SetActive(false);


    }

    public void OnCompleteHiding()
    {
        isOkToShow = true;
        holder.SetActive(false);

        GameCore.Instance.hasOpenPopUp = false;

    }

}
