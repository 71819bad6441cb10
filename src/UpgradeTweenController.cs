/*
 * Slides the upgrade popup in from the left and back out, under the same GameCore.hasOpenPopUp
 * lock that the settings popup uses. OnCompleteHiding runs when the exit tween ends and releases
 * both that lock and this popup's own re-show guard.
 */
using UnityEngine;
using DG.Tweening;

public class UpgradeTweenController : MonoBehaviour
{
    public GameObject holder;
    public Vector2 initialPosition;
    public GameObject blackBG;
    bool isOkToShow = true;

    void Start()
    {
        initialPosition = holder.transform.localPosition;
    }

    public void Show()
    {
        if (GameCore.Instance.hasOpenPopUp == true)
            return;

        if (isOkToShow == false)
            return;

        isOkToShow = false;

        holder.SetActive(true);
        holder.transform.localPosition = new Vector2(-800f, initialPosition.y);
        holder.transform.DOLocalMoveX(initialPosition.x, 0.7f).SetEase(Ease.OutBack);
        blackBG.SetActive(true);

        GameCore.Instance.hasOpenPopUp = true;
    }

    public void Hide()
    {
        // The panel enters from 800 units to the left at its resting height. Hide kills any
        // running tween and snaps the panel home first, so its exit begins from the resting place.
        holder.transform.DOKill();
        holder.transform.localPosition = new Vector2(initialPosition.x, initialPosition.y);
        holder.transform.DOLocalMoveX(-800f, 0.7f).SetEase(Ease.OutBack).OnComplete(OnCompleteHiding);
        blackBG.SetActive(false);
    }

    public void OnCompleteHiding ()
    {
        isOkToShow = true;

        holder.SetActive(false);

        GameCore.Instance.hasOpenPopUp = false;
    }
}
