/*
 * Runs a shop screen that spends the saved coin balance on seven five-level upgrade tracks and on
 * gem packs. Enabling the screen loads DataHolder and calls UpdateValues, which redraws every
 * level bar, cost label and balance and then saves. Every successful purchase changes DataHolder
 * first and then calls that same method, so the display and the save follow the new state. Upgrade
 * purchases also report to MissionManager.BuyFloat. Gem packs instead play a short highlight on
 * the gem count, and further gem buys are blocked until it ends. A purchase the balance cannot
 * cover plays a one-at-a-time "not enough coins" notice.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared state lives in DataHolder's static levels and balances; this component only reads,
/// changes and redraws them, plus two flags that gate its own animations.
/// </summary>
public class UpgradeButtons : MonoBehaviour
{
    /// <summary>
    /// Balance labels, rewritten by UpdateValues after every change: coins rounded down, gems as
    /// stored.
    /// </summary>
    public Text txtCoin;
    public Text txtGem;
    /// <summary>
    /// Each cost label shows the price of that track's next level: "300", "800", "2,000", "4,500"
    /// or "10,000", blanked at level 5. These strings are set separately from the numbers the
    /// purchase methods compare against, so a price change has to be made in both places.
    /// </summary>
    public Text txtMagnetCost;
    public Text txtSackCost;
    public Text txtGemCost;
    public Text txtSpeedUpCost;
    public Text txtDecalCost;
    public Text txtBandCost;
    public Text txtNitroCost;
    /// <summary>
    /// Notice text that is slid in and faded out by ShowNotEnoughCoins and HideNotEnoughCoins; it
    /// is kept inactive between notices.
    /// </summary>
    public Text txtNotEnoughCoins;

    public GameObject MainMenuButtons;

    /// <summary>
    /// Purchase buttons, one per track; UpdateValues deactivates a track's button once its level
    /// reaches 5.
    /// </summary>
    public GameObject MagnetButton;
    public GameObject SackButton;
    public GameObject SpeedUpButton;
    public GameObject GemButton;
    public GameObject DecalButton;
    public GameObject BandButton;
    public GameObject NitroButton;

    /// <summary>
    /// Coin icons beside the cost labels, hidden together with their buttons at level 5.
    /// </summary>
    public GameObject MagnetCoin;
    public GameObject SackCoin;
    public GameObject SpeedUpCoin;
    public GameObject GemCoin;
    public GameObject DecalCoin;
    public GameObject BandCoin;
    public GameObject NitroCoin;


    /// <summary>
    /// Level bars: fillAmount steps 0.1, 0.2, 0.4, 0.6, 0.8, 1 for levels 0 to 5. The color goes
    /// red, red, magenta, yellow, blue, green.
    /// </summary>
    public Image MagnetLVL;
    public Image SackLVL;
    public Image GemLVL;
    public Image SpeedBoostLVL;
    public Image DecalLVL;
    public Image BandLVL;
    public Image NitroLVL;
    private int MagnetCost = 0;
    private int SackCost = 0;
    private int GemCost = 0;
    private int SpeedUpCost = 0;

    private int DecalCost = 0;
    private int BandCost = 0;
    private int NitroCost = 0;
    /// <summary>
    /// True from the start of ShowNotEnoughCoins until HideNotEnoughCoins finishes, so a new notice
    /// cannot begin while one is on screen.
    /// </summary>
    bool notEnoughIsShowing = false;
    /// <summary>
    /// Cleared by txtGemAddEffect for about two seconds of animation; every gem pack method returns
    /// early while it is false.
    /// </summary>
    bool isOkToBuyGem = true;

    private void Start()
    {
    }

    /// <summary>
    /// Runs each time the shop is shown, not just once, so saved data and the display are refreshed
    /// on every visit.
    /// </summary>
    private void OnEnable()
    {
        // Leaving the screen stops the notice and gem-effect coroutines before they clear their
        // flags, so the flags and the notice start afresh here.
        notEnoughIsShowing = false;
        txtNotEnoughCoins.gameObject.SetActive(false);
        isOkToBuyGem = true;
        // Load comes before UpdateValues because that method reads DataHolder's levels and
        // balances to draw the screen, and then saves them back.
        DataHolder.get.Load();
        UpdateValues();
    }

    public void BackButton()
    {
        // Only plays the button sound; nothing in this method changes data or the display.
        SoundController.get.ButtonSFX();
    }

    /// <summary>
    /// Maps each track's level to its bar fill, bar color and next-level price text, using one
    /// if/else chain per track, all in the same shape. For example, SackLvl 3 gives fill 0.6,
    /// yellow and "4,500". A level outside 0 to 5 matches no branch, so that track's widgets keep
    /// whatever they showed before. The method ends by saving, which makes it the save point for
    /// every purchase.
    /// </summary>
    private void UpdateValues()
    {
        // Coin is rounded down for display, so the shop never shows more than it compares against.
        txtCoin.text = "" + Mathf.FloorToInt(DataHolder.Coin);
        txtGem.text = "" + DataHolder.Gem.ToString();

        if (DataHolder.MagnetLvl == 0)
        {
            // Level 0 still shows a tenth-full bar, so an unbought track is never drawn as empty.
            MagnetLVL.fillAmount = 0.1f;
            MagnetLVL.color = Color.red;
            txtMagnetCost.text = "300";
        }
        else if (DataHolder.MagnetLvl == 1)
        {
            MagnetLVL.fillAmount = 0.2f;
            MagnetLVL.color = Color.red;
            txtMagnetCost.text = "800";
        }
        else if (DataHolder.MagnetLvl == 2)
        {
            MagnetLVL.fillAmount = 0.4f;
            MagnetLVL.color = Color.magenta;
            txtMagnetCost.text = "2,000";
        }
        else if (DataHolder.MagnetLvl == 3)
        {
            MagnetLVL.fillAmount = 0.6f;
            MagnetLVL.color = Color.yellow;
            txtMagnetCost.text = "4,500";
        }
        else if (DataHolder.MagnetLvl == 4)
        {
            MagnetLVL.fillAmount = 0.8f;
            MagnetLVL.color = Color.blue;
            txtMagnetCost.text = "10,000";
        }
        else if (DataHolder.MagnetLvl == 5)
        {
            // Level 5 is the top: the price is blanked and the button and coin icon are
            // deactivated, so this track can no longer be tapped.
            MagnetLVL.fillAmount = 1;
            MagnetLVL.color = Color.green;
            txtMagnetCost.text = "";
            MagnetCoin.SetActive(false);
            MagnetButton.SetActive(false);
        }


        // Speed boost follows exactly the same level-to-fill, color and price mapping as the
        // magnet track above.
        if (DataHolder.SpeedBoostLvl == 0)
        {
            SpeedBoostLVL.fillAmount = 0.1f;
            SpeedBoostLVL.color = Color.red;
            txtSpeedUpCost.text = "300";
        }
        else if (DataHolder.SpeedBoostLvl == 1)
        {
            SpeedBoostLVL.fillAmount = 0.2f;
            SpeedBoostLVL.color = Color.red;
             txtSpeedUpCost.text = "800";
        }
        else if (DataHolder.SpeedBoostLvl == 2)
        {
            SpeedBoostLVL.fillAmount = 0.4f;
            SpeedBoostLVL.color = Color.magenta;
             txtSpeedUpCost.text = "2,000";
        }
        else if (DataHolder.SpeedBoostLvl == 3)
        {
            SpeedBoostLVL.fillAmount = 0.6f;
            SpeedBoostLVL.color = Color.yellow;
             txtSpeedUpCost.text = "4,500";
        }
        else if (DataHolder.SpeedBoostLvl == 4)
        {
            SpeedBoostLVL.fillAmount = 0.8f;
            SpeedBoostLVL.color = Color.blue;
             txtSpeedUpCost.text = "10,000";
        }
        else if (DataHolder.SpeedBoostLvl == 5)
        {
            SpeedBoostLVL.fillAmount = 1;
            SpeedBoostLVL.color = Color.green;
             txtSpeedUpCost.text = "";
            SpeedUpCoin.SetActive(false);
            SpeedUpButton.SetActive(false);
        }


        // Sack track, same mapping; its label and button react to SackLvl only.
        if (DataHolder.SackLvl == 0)
        {
            SackLVL.fillAmount = 0.1f;
            SackLVL.color = Color.red;
            txtSackCost.text = "300";
        }
        else if (DataHolder.SackLvl == 1)
        {
            SackLVL.fillAmount = 0.2f;
            SackLVL.color = Color.red;
            txtSackCost.text = "800";
        }
        else if (DataHolder.SackLvl == 2)
        {
            SackLVL.fillAmount = 0.4f;
            SackLVL.color = Color.magenta;
            txtSackCost.text = "2,000";
        }
        else if (DataHolder.SackLvl == 3)
        {
            SackLVL.fillAmount = 0.6f;
            SackLVL.color = Color.yellow;
            txtSackCost.text = "4,500";
        }
        else if (DataHolder.SackLvl == 4)
        {
            SackLVL.fillAmount = 0.8f;
            SackLVL.color = Color.blue;
            txtSackCost.text = "10,000";
        }
        else if (DataHolder.SackLvl == 5)
        {
            SackLVL.fillAmount = 1;
            SackLVL.color = Color.green;
            txtSackCost.text = "";
            SackCoin.SetActive(false);
            SackButton.SetActive(false);
        }


        // This is the GemLvl upgrade track, bought with coins. It is separate from the Gem balance
        // that the gem packs below add to.
        if (DataHolder.GemLvl == 0)
        {
            GemLVL.fillAmount = 0.1f;
            GemLVL.color = Color.red;
            txtGemCost.text = "300";
        }
        else if (DataHolder.GemLvl == 1)
        {
            GemLVL.fillAmount = 0.2f;
            GemLVL.color = Color.red;
            txtGemCost.text = "800";
        }
        else if (DataHolder.GemLvl == 2)
        {
            GemLVL.fillAmount = 0.4f;
            GemLVL.color = Color.magenta;
            txtGemCost.text = "2,000";
        }
        else if (DataHolder.GemLvl == 3)
        {
            GemLVL.fillAmount = 0.6f;
            GemLVL.color = Color.yellow;
            txtGemCost.text = "4,500";
        }
        else if (DataHolder.GemLvl == 4)
        {
            GemLVL.fillAmount = 0.8f;
            GemLVL.color = Color.blue;
            txtGemCost.text = "10,000";
        }
        else if (DataHolder.GemLvl == 5)
        {
            GemLVL.fillAmount = 1;
            GemLVL.color = Color.green;
            txtGemCost.text = "";
            GemCoin.SetActive(false);
            GemButton.SetActive(false);
        }


        // Decal, band and nitro tracks repeat the same six-branch mapping on their own levels and
        // widgets.
        if (DataHolder.DecalLvl == 0)
        {
            DecalLVL.fillAmount = 0.1f;
            DecalLVL.color = Color.red;
            txtDecalCost.text = "300";
        }
        else if (DataHolder.DecalLvl == 1)
        {
            DecalLVL.fillAmount = 0.2f;
            DecalLVL.color = Color.red;
            txtDecalCost.text = "800";
        }
        else if (DataHolder.DecalLvl == 2)
        {
            DecalLVL.fillAmount = 0.4f;
            DecalLVL.color = Color.magenta;
            txtDecalCost.text = "2,000";
        }
        else if (DataHolder.DecalLvl == 3)
        {
            DecalLVL.fillAmount = 0.6f;
            DecalLVL.color = Color.yellow;
            txtDecalCost.text = "4,500";
        }
        else if (DataHolder.DecalLvl == 4)
        {
            DecalLVL.fillAmount = 0.8f;
            DecalLVL.color = Color.blue;
            txtDecalCost.text = "10,000";
        }
        else if (DataHolder.DecalLvl == 5)
        {
            DecalLVL.fillAmount = 1;
            DecalLVL.color = Color.green;
            txtDecalCost.text = "";
            DecalCoin.SetActive(false);
            DecalButton.SetActive(false);
        }


        if (DataHolder.BandLvl == 0)
        {
            BandLVL.fillAmount = 0.1f;
            BandLVL.color = Color.red;
            txtBandCost.text = "300";
        }
        else if (DataHolder.BandLvl == 1)
        {
            BandLVL.fillAmount = 0.2f;
            BandLVL.color = Color.red;
            txtBandCost.text = "800";
        }
        else if (DataHolder.BandLvl == 2)
        {
            BandLVL.fillAmount = 0.4f;
            BandLVL.color = Color.magenta;
            txtBandCost.text = "2,000";
        }
        else if (DataHolder.BandLvl == 3)
        {
            BandLVL.fillAmount = 0.6f;
            BandLVL.color = Color.yellow;
            txtBandCost.text = "4,500";
        }
        else if (DataHolder.BandLvl == 4)
        {
            BandLVL.fillAmount = 0.8f;
            BandLVL.color = Color.blue;
            txtBandCost.text = "10,000";
        }
        else if (DataHolder.BandLvl == 5)
        {
            BandLVL.fillAmount = 1;
            BandLVL.color = Color.green;
            txtBandCost.text = "";
            BandCoin.SetActive(false);
            BandButton.SetActive(false);
        }


        if (DataHolder.NitroLvl == 0)
        {
            NitroLVL.fillAmount = 0.1f;
            NitroLVL.color = Color.red;
            txtNitroCost.text = "300";
        }
        else if (DataHolder.NitroLvl == 1)
        {
            NitroLVL.fillAmount = 0.2f;
            NitroLVL.color = Color.red;
            txtNitroCost.text = "800";
        }
        else if (DataHolder.NitroLvl == 2)
        {
            NitroLVL.fillAmount = 0.4f;
            NitroLVL.color = Color.magenta;
            txtNitroCost.text = "2,000";
        }
        else if (DataHolder.NitroLvl == 3)
        {
            NitroLVL.fillAmount = 0.6f;
            NitroLVL.color = Color.yellow;
            txtNitroCost.text = "4,500";
        }
        else if (DataHolder.NitroLvl == 4)
        {
            NitroLVL.fillAmount = 0.8f;
            NitroLVL.color = Color.blue;
            txtNitroCost.text = "10,000";
        }
        else if (DataHolder.NitroLvl == 5)
        {
            NitroLVL.fillAmount = 1;
            NitroLVL.color = Color.green;
            txtNitroCost.text = "";
            NitroCoin.SetActive(false);
            NitroButton.SetActive(false);
        }

        // Saving here persists each purchase as well as the load-then-save done on enable. A
        // purchase is written out only when this line runs.
        DataHolder.get.Save();
    }

    /// <summary>
    /// Buys the next magnet level. The branch for the current level checks the balance against that
    /// level's price. On success it raises the level, deducts the price, reports the purchase and
    /// refreshes. For example, Coin 850 at level 1 passes the 800 check, leaving level 2 and 50
    /// coins, and the label then reads "2,000". At level 5, or any value outside 0 to 4, no branch
    /// matches, so the tap does nothing and shows no notice.
    /// </summary>
    public void MagnetUpgrade()
    {
        if (DataHolder.MagnetLvl == 0)
        {
            if (DataHolder.Coin >= 300)
            {
                // The level is raised before UpdateValues runs, since that method reads it to pick
                // the next price, bar and color.
                DataHolder.MagnetLvl++;
                DataHolder.Coin -= 300;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                // A failed check leaves DataHolder untouched and only starts the notice, which
                // ignores repeat taps while one is showing.
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.MagnetLvl == 1)
        {
            if (DataHolder.Coin >= 800)
            {
                DataHolder.MagnetLvl++;
                DataHolder.Coin -= 800;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.MagnetLvl == 2)
        {
            if (DataHolder.Coin >= 2000)
            {
                {
                    DataHolder.MagnetLvl++;
                    DataHolder.Coin -= 2000;
                    MissionManager.get.BuyFloat();
                    UpdateValues();
                }
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.MagnetLvl == 3)
        {
            if (DataHolder.Coin >= 4500)
            {
                DataHolder.MagnetLvl++;
                DataHolder.Coin -= 4500;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.MagnetLvl == 4)
        {
            if (DataHolder.Coin >= 10000)
            {
                DataHolder.MagnetLvl++;
                DataHolder.Coin -= 10000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
    }

    /// <summary>
    /// Same five price steps (300, 800, 2000, 4500, 10000) and the same flow as MagnetUpgrade,
    /// applied to SpeedBoostLvl.
    /// </summary>
    public void SpeedBoostUpgrade()
    {
        if (DataHolder.SpeedBoostLvl == 0)
        {
            if (DataHolder.Coin >= 300)
            {
                // Level first, then coins, then the mission report, then the redraw and save, the
                // same order as every other track.
                DataHolder.SpeedBoostLvl++;
                DataHolder.Coin -= 300;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.SpeedBoostLvl == 1)
        {
            if (DataHolder.Coin >= 800)
            {
                DataHolder.SpeedBoostLvl++;
                DataHolder.Coin -= 800;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.SpeedBoostLvl == 2)
        {
            if (DataHolder.Coin >= 2000)
            {
                DataHolder.SpeedBoostLvl++;
                DataHolder.Coin -= 2000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.SpeedBoostLvl == 3)
        {
            if (DataHolder.Coin >= 4500)
            {
                DataHolder.SpeedBoostLvl++;
                DataHolder.Coin -= 4500;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.SpeedBoostLvl == 4)
        {
            if (DataHolder.Coin >= 10000)
            {
                DataHolder.SpeedBoostLvl++;
                DataHolder.Coin -= 10000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
    }

    /// <summary>
    /// Same flow and prices for SackLvl; a tap at level 5 falls through every branch and does
    /// nothing.
    /// </summary>
    public void SackUpgrade()
    {
        if (DataHolder.SackLvl == 0)
        {
            if (DataHolder.Coin >= 300)
            {
                DataHolder.SackLvl++;
                DataHolder.Coin -= 300;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.SackLvl == 1)
        {
            if (DataHolder.Coin >= 800)
            {
                DataHolder.SackLvl++;
                DataHolder.Coin -= 800;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.SackLvl == 2)
        {
            if (DataHolder.Coin >= 2000)
            {
                DataHolder.SackLvl++;
                DataHolder.Coin -= 2000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.SackLvl == 3)
        {
            if (DataHolder.Coin >= 4500)
            {
                DataHolder.SackLvl++;
                DataHolder.Coin -= 4500;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.SackLvl == 4)
        {
            if (DataHolder.Coin >= 10000)
            {
                DataHolder.SackLvl++;
                DataHolder.Coin -= 10000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
    }


    /// <summary>
    /// Same flow for GemLvl. This spends coins to raise a level and does not touch the Gem balance.
    /// </summary>
    public void GemUpgrade()
    {
        if (DataHolder.GemLvl == 0)
        {
            if (DataHolder.Coin >= 300)
            {
                DataHolder.GemLvl++;
                DataHolder.Coin -= 300;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.GemLvl == 1)
        {
            if (DataHolder.Coin >= 800)
            {
                DataHolder.GemLvl++;
                DataHolder.Coin -= 800;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.GemLvl == 2)
        {
            if (DataHolder.Coin >= 2000)
            {
                DataHolder.GemLvl++;
                DataHolder.Coin -= 2000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.GemLvl == 3)
        {
            if (DataHolder.Coin >= 4500)
            {
                DataHolder.GemLvl++;
                DataHolder.Coin -= 4500;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.GemLvl == 4)
        {
            if (DataHolder.Coin >= 10000)
            {
                DataHolder.GemLvl++;
                DataHolder.Coin -= 10000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
    }

    /// <summary>
    /// Same flow and prices for DecalLvl.
    /// </summary>
    public void UpgradeDecal()
    {
        if (DataHolder.DecalLvl == 0)
        {
            if (DataHolder.Coin >= 300)
            {
                DataHolder.DecalLvl++;
                DataHolder.Coin -= 300;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.DecalLvl == 1)
        {
            if (DataHolder.Coin >= 800)
            {
                DataHolder.DecalLvl++;
                DataHolder.Coin -= 800;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.DecalLvl == 2)
        {
            if (DataHolder.Coin >= 2000)
            {
                DataHolder.DecalLvl++;
                DataHolder.Coin -= 2000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.DecalLvl == 3)
        {
            if (DataHolder.Coin >= 4500)
            {
                DataHolder.DecalLvl++;
                DataHolder.Coin -= 4500;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.DecalLvl == 4)
        {
            if (DataHolder.Coin >= 10000)
            {
                DataHolder.DecalLvl++;
                DataHolder.Coin -= 10000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
    }
    /// <summary>
    /// Same flow and prices for BandLvl.
    /// </summary>
    public void UpgradeBand()
    {
        if (DataHolder.BandLvl == 0)
        {
            if (DataHolder.Coin >= 300)
            {
                DataHolder.BandLvl++;
                DataHolder.Coin -= 300;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.BandLvl == 1)
        {
            if (DataHolder.Coin >= 800)
            {
                DataHolder.BandLvl++;
                DataHolder.Coin -= 800;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.BandLvl == 2)
        {
            if (DataHolder.Coin >= 2000)
            {
                DataHolder.BandLvl++;
                DataHolder.Coin -= 2000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.BandLvl == 3)
        {
            if (DataHolder.Coin >= 4500)
            {
                DataHolder.BandLvl++;
                DataHolder.Coin -= 4500;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.BandLvl == 4)
        {
            if (DataHolder.Coin >= 10000)
            {
                DataHolder.BandLvl++;
                DataHolder.Coin -= 10000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
    }
    /// <summary>
    /// Same flow and prices for NitroLvl; it also reports through MissionManager.BuyFloat like
    /// every upgrade track.
    /// </summary>
    public void UpgradeNitro()
    {
        if (DataHolder.NitroLvl == 0)
        {
            if (DataHolder.Coin >= 300)
            {
                DataHolder.NitroLvl++;
                DataHolder.Coin -= 300;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.NitroLvl == 1)
        {
            if (DataHolder.Coin >= 800)
            {
                DataHolder.NitroLvl++;
                DataHolder.Coin -= 800;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.NitroLvl == 2)
        {
            if (DataHolder.Coin >= 2000)
            {
                DataHolder.NitroLvl++;
                DataHolder.Coin -= 2000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.NitroLvl == 3)
        {
            if (DataHolder.Coin >= 4500)
            {
                DataHolder.NitroLvl++;
                DataHolder.Coin -= 4500;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
        else if (DataHolder.NitroLvl == 4)
        {
            if (DataHolder.Coin >= 10000)
            {
                DataHolder.NitroLvl++;
                DataHolder.Coin -= 10000;
                MissionManager.get.BuyFloat();
                UpdateValues();
            }
            else
            {
                StartCoroutine(ShowNotEnoughCoins());
            }
        }
    }

    /// <summary>
    /// Gem packs trade coins for gems at fixed amounts; this one turns 10,000 coins into 20 gems.
    /// Packs have no level and can be bought again and again. Unlike the upgrades, they do not call
    /// MissionManager.BuyFloat.
    /// </summary>
    public void PileOfGems()
    {
        // While the previous pack's highlight is still running, the tap is dropped without any
        // message. This limits purchases to one pack per roughly two-second effect.
        if(!isOkToBuyGem)
        {
            return;
        }

        if (DataHolder.Coin >= 10000)
        {
            // Both balances change before UpdateValues, so the new totals are drawn and saved
            // together.
            DataHolder.Gem += 20;
            DataHolder.Coin -= 10000;
            // StartCoroutine runs the effect up to its first yield before returning, so
            // isOkToBuyGem is already false when this method ends, and a second tap in the same
            // frame is blocked.
            StartCoroutine(txtGemAddEffect());
            UpdateValues();
        }
        else
        {
            // Only an affordability failure shows the notice; a tap blocked by the running effect
            // shows nothing.
            StartCoroutine(ShowNotEnoughCoins());
        }
    }

    /// <summary>
    /// 28,000 coins for 60 gems, about 467 coins per gem, compared with 500 per gem for the 20-gem
    /// pack.
    /// </summary>
    public void ClumpOfGems()
    {
        if (!isOkToBuyGem)
        {
            return;
        }

        if (DataHolder.Coin >= 28000)
        {
            DataHolder.Gem += 60;
            DataHolder.Coin -= 28000;
            StartCoroutine(txtGemAddEffect());
            UpdateValues();
        }
        else
        {
            StartCoroutine(ShowNotEnoughCoins());
        }
    }

    /// <summary>
    /// 60,000 coins for 130 gems, with the same gate and flow as the smaller packs.
    /// </summary>
    public void BagOfGems()
    {
        if (!isOkToBuyGem)
        {
            return;
        }

        if (DataHolder.Coin >= 60000)
        {
            DataHolder.Gem += 130;
            DataHolder.Coin -= 60000;
            StartCoroutine(txtGemAddEffect());
            UpdateValues();
        }
        else
        {
            StartCoroutine(ShowNotEnoughCoins());
        }
    }

    /// <summary>
    /// 143,000 coins for 300 gems.
    /// </summary>
    public void PotOfGems()
    {
        if (!isOkToBuyGem)
        {
            return;
        }

        if (DataHolder.Coin >= 143000)
        {
            DataHolder.Gem += 300;
            DataHolder.Coin -= 143000;
            StartCoroutine(txtGemAddEffect());
            UpdateValues();
        }
        else
        {
            StartCoroutine(ShowNotEnoughCoins());
        }
    }

    /// <summary>
    /// 315,000 coins for 650 gems.
    /// </summary>
    public void SackOfGems()
    {
        if (!isOkToBuyGem)
        {
            return;
        }

        if (DataHolder.Coin >= 315000)
        {
            DataHolder.Gem += 650;
            DataHolder.Coin -= 315000;
            StartCoroutine(txtGemAddEffect());
            UpdateValues();
        }
        else
        {
            StartCoroutine(ShowNotEnoughCoins());
        }
    }

    /// <summary>
    /// 730,000 coins for 1,500 gems, the largest pack; the same gate, balance check and effect
    /// apply.
    /// </summary>
    public void BalikBayanOfGems()
    {
        if (!isOkToBuyGem)
        {
            return;
        }

        if (DataHolder.Coin >= 730000)
        {
            DataHolder.Gem += 1500;
            DataHolder.Coin -= 730000;
            StartCoroutine(txtGemAddEffect());
            UpdateValues();
        }
        else
        {
            StartCoroutine(ShowNotEnoughCoins());
        }
    }

    /// <summary>
    /// If a notice is already up, the coroutine ends at once, so repeated failed taps do not stack
    /// or restart it. Otherwise it shows the text and hands off to HideNotEnoughCoins after a
    /// one-second hold.
    /// </summary>
    IEnumerator ShowNotEnoughCoins()
    {
        if (!notEnoughIsShowing)
        {
            txtNotEnoughCoins.DOTogglePause();
            notEnoughIsShowing = true;
            txtNotEnoughCoins.gameObject.SetActive(true);
            // The previous notice ends at y 100 with alpha 0, so position and alpha are reset to y
            // -100 and transparent before the new tweens start.
            txtNotEnoughCoins.transform.localPosition = new Vector2(0, -100);
            txtNotEnoughCoins.color = new Color(.67f, 0.29f, 0.28f, 0f);
            // Both tweens run for 0.3 seconds with linear easing, raising the text to y 0 and full
            // alpha, well within the one-second hold that follows.
            txtNotEnoughCoins.transform.DOLocalMoveY(0, .3f).SetEase(Ease.Linear);
            txtNotEnoughCoins.DOColor(new Color(.67f, 0.29f, 0.28f, 1), .3f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(1);
            // Hiding runs as its own coroutine; this one ends right after starting it.
            StartCoroutine(HideNotEnoughCoins());
        }
    }

    /// <summary>
    /// Continues the slide up to y 100 while fading to alpha 0 over 0.3 seconds. After another
    /// second it clears the flag and deactivates the text, so one full show-and-hide cycle lasts
    /// about two seconds.
    /// </summary>
    IEnumerator HideNotEnoughCoins()
    {
        txtNotEnoughCoins.DOTogglePause();
        txtNotEnoughCoins.transform.DOLocalMoveY(100f, .3f).SetEase(Ease.Linear);
        txtNotEnoughCoins.DOColor(new Color(.67f, 0.29f, 0.28f, 0), .3f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(1);
        // The flag is cleared only here, so the next notice can start only after this wait
        // finishes.
        notEnoughIsShowing = false;
        txtNotEnoughCoins.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns the gem count green and scales it to 1.2 over half a second, holds, then tweens it
    /// back to grey at scale 1. Gem purchases are re-allowed only after one more second, about two
    /// seconds in all.
    /// </summary>
    IEnumerator txtGemAddEffect()
    {
        isOkToBuyGem = false;
        txtGem.DOColor( Color.green, 0.5f);
        txtGem.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f);
        yield return new WaitForSeconds(1);
        // Grey with red, green and blue all at 0.427 and full alpha; this is the color the label
        // returns to after the highlight.
        txtGem.DOColor(new Color(.427f, 0.427f, 0.427f,1),0.5f);
        txtGem.transform.DOScale(new Vector3(1,1, 1), 0.5f);
        yield return new WaitForSeconds(1);
        isOkToBuyGem = true;
    }
    }
