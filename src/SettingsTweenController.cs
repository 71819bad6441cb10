/*
 * Slides the settings popup up from below and back down, and shows blackBG while the popup is
 * open. Show is refused while GameCore reports any open popup, or while this popup's own hide is
 * still running. HideHolder runs when the hide tween completes and clears both flags.
 */
using UnityEngine;
using DG.Tweening;

public class SettingsTweenController : MonoBehaviour
{
    public GameObject holder;
    public Vector2 initialPosition;
    public GameObject blackBG;
    bool isOkToShow = true;

    void Start ()
    {
        initialPosition = holder.transform.localPosition;
    }

	public void Show ()
    {
        if (GameCore.Instance.hasOpenPopUp == true)
            return;

        if (isOkToShow == false)
            return;

        isOkToShow = false;

        holder.SetActive(true);
        holder.transform.localPosition = new Vector2(initialPosition.x, -1500f);
        holder.transform.DOLocalMoveY(initialPosition.y, 0.7f).SetEase(Ease.OutBack);
        blackBG.SetActive(true);

        GameCore.Instance.hasOpenPopUp = true;
    }

    public void Hide ()
    {
        // Killing the running tween lets Hide interrupt a Show that is still in flight and restart
        // from the resting position.
        holder.transform.DOKill();
        holder.transform.localPosition = new Vector2(initialPosition.x, initialPosition.y);
        holder.transform.DOLocalMoveY(-1500f, 0.7f).SetEase(Ease.OutBack).OnComplete(HideHolder);
        blackBG.SetActive(false);
    }

    void HideHolder ()
    {
        isOkToShow = true;

        holder.SetActive(false);

        GameCore.Instance.hasOpenPopUp = false;
    }
}
