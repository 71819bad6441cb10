/*
 * Drives the main menu's entrance and exit animations with DOTween, and exposes the last instance
 * to awake through a static property. Start caches each element's local position as its resting
 * place, sets every element's visibility from GameCore.IsGameRestarted, then calls Show. Show and
 * Hide both depend on those cached positions, which still hold the zero vector until Start runs.
 * Show parks elements off screen and eases them back with staggered delays, while Hide eases them
 * out past the edges.
 */
using UnityEngine;
using DG.Tweening;

public class MainMenuTweenController : MonoBehaviour {
    public Transform title;
    public Transform playButton;
    public Transform upgradeButton;
    public Transform leaderboardButton;
    public Transform settingsButton;
    public Transform tv5Button;
    public Transform FBButton;
    public Transform TwitterButton;

    private Vector2 titleInitialPosition;
    private Vector2 playButtonInitialPosition;
    private Vector2 upgradeButtonInitialPosition;
    private Vector2 settingsButtonInitialPosition;
    private Vector2 leaderboardButtonInitialPosition;
    private Vector2 tv5ButtonInitialPosition;
    private Vector2 FBButtonInitialPosition;
    private Vector2 TwitterButtonInitialPosition;
    /// <summary>
    /// Awake overwrites this on every instance, so with several controllers the last one to awake
    /// is returned; nothing clears it when the object is destroyed.
    /// </summary>
    private static MainMenuTweenController instance = null;
    public static MainMenuTweenController Instance { get { return instance; } }

	void Awake () {
        instance = this;
    }

    void Start () {
        titleInitialPosition = title.localPosition;
        upgradeButtonInitialPosition = upgradeButton.localPosition;
        leaderboardButtonInitialPosition = leaderboardButton.localPosition;
        settingsButtonInitialPosition = settingsButton.localPosition;
        tv5ButtonInitialPosition = tv5Button.localPosition;
        FBButtonInitialPosition = FBButton.localPosition;
        TwitterButtonInitialPosition = TwitterButton.localPosition;

        HandleGameRestartMenu();

        Show();
    }

    public void Show ()
    {
        // Each element is parked 900 units outside its edge along the axis it travels on: the
        // title above, the three lower buttons below, the side buttons to the left. The other
        // coordinate is kept, and z becomes 0 because a Vector2 is assigned.
        title.localPosition = new Vector2(title.localPosition.x, 900f);
        upgradeButton.localPosition = new Vector2(upgradeButton.localPosition.x, -900f);
        leaderboardButton.localPosition = new Vector2(leaderboardButton.localPosition.x, -900f);
        settingsButton.localPosition = new Vector2(settingsButton.localPosition.x, -900f);
        tv5Button.localPosition = new Vector2(-900f, tv5Button.localPosition.y);
        FBButton.localPosition = new Vector2(-900f, FBButton.localPosition.y);
        TwitterButton.localPosition = new Vector2(-900f, TwitterButton.localPosition.y);

        // OutBack overshoots the target slightly before settling. The delays stagger arrival: the
        // title starts at once and takes 0.75 s, the lower buttons start at 0.25, 0.5 and 0.75 s,
        // and the side buttons at 0.1 to 0.15 s.
        title.DOLocalMoveY(titleInitialPosition.y, 0.75f).SetEase(Ease.OutBack);
        upgradeButton.DOLocalMoveY(upgradeButtonInitialPosition.y, 0.5f).SetDelay(0.25f).SetEase(Ease.OutBack);
        settingsButton.DOLocalMoveY(settingsButtonInitialPosition.y, 0.5f).SetDelay(0.5f).SetEase(Ease.OutBack);
        leaderboardButton.DOLocalMoveY(leaderboardButtonInitialPosition.y, 0.5f).SetDelay(0.75f).SetEase(Ease.OutBack);
        TwitterButton.DOLocalMoveX(TwitterButtonInitialPosition.x, 0.5f).SetDelay(0.1f).SetEase(Ease.OutBack);
        FBButton.DOLocalMoveX(FBButtonInitialPosition.x, 0.5f).SetDelay(0.1f).SetEase(Ease.OutBack);
        tv5Button.DOLocalMoveX(tv5ButtonInitialPosition.x, 0.5f).SetDelay(0.15f).SetEase(Ease.OutBack);
    }

    public void Hide ()
    {
        // Snapping the title and lower buttons home first makes their exit start from the resting
        // place; the side buttons are not snapped and leave from wherever they are.
        title.localPosition = titleInitialPosition;
        upgradeButton.localPosition = upgradeButtonInitialPosition;
        leaderboardButton.localPosition = leaderboardButtonInitialPosition;
        settingsButton.localPosition = settingsButtonInitialPosition;

        title.DOLocalMoveY(900f, 0.3f).SetEase(Ease.OutBack);
        upgradeButton.DOLocalMoveY(-1200f, 0.3f).SetEase(Ease.OutBack);
        settingsButton.DOLocalMoveY(-1200f, 0.3f).SetEase(Ease.OutBack);
        leaderboardButton.DOLocalMoveY(-1200f, 0.3f).SetEase(Ease.OutBack);
        tv5Button.DOLocalMoveX(-1200f, 0.3f).SetEase(Ease.OutBack);
        FBButton.DOLocalMoveX(-1200f, 0.3f).SetEase(Ease.OutBack);
        TwitterButton.DOLocalMoveX(-1200f, 0.3f).SetEase(Ease.OutBack);
    }

    public void HandleGameRestartMenu ()
    {
        // This only changes visibility and leaves positions and tweens untouched, so the Show call
        // in Start still animates elements that this has hidden.
        if (GameCore.IsGameRestarted == true)
        {
            title.gameObject.SetActive(false);
            playButton.gameObject.SetActive(false);
            upgradeButton.gameObject.SetActive(false);
            leaderboardButton.gameObject.SetActive(false);
            settingsButton.gameObject.SetActive(false);
            tv5Button.gameObject.SetActive(false);
            FBButton.gameObject.SetActive(false);
            TwitterButton.gameObject.SetActive(false);
        }
        else
        {
            title.gameObject.SetActive(true);
            playButton.gameObject.SetActive(true);
            upgradeButton.gameObject.SetActive(true);
            leaderboardButton.gameObject.SetActive(true);
            settingsButton.gameObject.SetActive(true);
            tv5Button.gameObject.SetActive(true);
            FBButton.gameObject.SetActive(true);
            TwitterButton.gameObject.SetActive(true);
        }
    }
}
