/*
 * Shows the character model matching the player's selection and plays the start-of-game jump. On
 * Start and on PlayerData's OnCharacterChanged, every model in characters is hidden and the one
 * named by CharacterSelected is shown, with the name copied to DataHolder; an empty selection
 * picks one of six at random and writes it back to both. When GameCore raises
 * OnIsGameStartChanged, the model is reparented under PlayerHolder and tweened through jumpPoint1
 * and jumpPoint2, switching on two particle objects along the way.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PlayerStartGameController : MonoBehaviour 
{
    /// <summary>
    /// Must hold at least six models, in the same order as the six names handled in
    /// ChangeCharacter, since both the switch and the random pick index it directly.
    /// </summary>
    public Transform[] characters;
    public Transform selectedCharacter;
    public Transform PlayerHolder;
    public Transform jumpPoint1;
    public Transform jumpPoint2;
    public GameObject jp1;
    public GameObject jp2;

    public GameObject jumpParticle;
    public GameObject jumpParticle2;

    public Transform[] jumpPoints;
    /// <summary>
    /// Counts arrivals at jumpPoint1; the down animation plays only on the first, and only Awake
    /// resets it to zero.
    /// </summary>
    private int jumpPointCounter;

	// Use this for initialization
    void Awake()
    {
        this.jumpPointCounter = 0;
    }

    void Start()
    {
        // Needs GameCore.PlayerData to exist by Start; OnDestroy removes both handlers so these
        // events stop calling into a destroyed object.
        GameCore.OnIsGameStartChanged += this.HandleOnIsGameStartChanged;
        GameCore.PlayerData.OnCharacterChanged += this.HandleOnCharacterChanged;

        this.UpdateSelectedCharacter();
    }

    void OnDestroy()
    {
        GameCore.OnIsGameStartChanged -= this.HandleOnIsGameStartChanged;
        GameCore.PlayerData.OnCharacterChanged -= this.HandleOnCharacterChanged;
    }
    
    void UpdateSelectedCharacter()
    {
        this.ChangeCharacter(false);
    }
    
    void HandleOnCharacterChanged()
    {
        this.ChangeCharacter(false);
    }
    
    //change here to add new character
    void ChangeCharacter(bool isRandom = true)
    {
            this.HideAllCharacters();

        // A name outside the switch leaves selectedCharacter as it was, so the previous model is
        // shown again, or nothing if it is null.
        if(GameCore.PlayerData.CharacterSelected != string.Empty)
        {
            switch(GameCore.PlayerData.CharacterSelected)
            {
                case "Binay":
                {
                    this.selectedCharacter = this.characters[0];
                    DataHolder.CharacterSelected = "Binay";
                    break;
                }
                case "Roxas":
                {
                    this.selectedCharacter = this.characters[1];
                    DataHolder.CharacterSelected = "Roxas";
                    break;
                }
                case "Poe":
                {
                    this.selectedCharacter = this.characters[2];
                    DataHolder.CharacterSelected = "Poe";
                    break;
                }
                case "Miriam":
                {
                    this.selectedCharacter = this.characters[3];
                    DataHolder.CharacterSelected = "Miriam";
                    break;
                }
                case "Bayaw":
                {
                    this.selectedCharacter = this.characters[4];
                    DataHolder.CharacterSelected = "Bayaw";
                    break;
                }
                case "Duterte":
                {
                    this.selectedCharacter = this.characters[5];
                    DataHolder.CharacterSelected = "Duterte";
                    break;
                }
            }
        }
        else
        {
            //change here to add new character
            int charNum = UnityEngine.Random.Range(0, 6);
            // An integer Random.Range excludes its maximum, so charNum is 0 to 5 and each value
            // has a branch below.
            this.selectedCharacter = this.characters[charNum];
            
            if (charNum == 0)
            {
                DataHolder.CharacterSelected = "Binay";
                GameCore.PlayerData.CharacterSelected = "Binay";
            }
            else if (charNum == 1)
            {
                DataHolder.CharacterSelected = "Roxas";
                GameCore.PlayerData.CharacterSelected = "Roxas";                
            }
            else if (charNum == 2)
            {
                DataHolder.CharacterSelected = "Poe";
                GameCore.PlayerData.CharacterSelected = "Poe";                 
            }
            else if (charNum == 3)
            {
                DataHolder.CharacterSelected = "Miriam";
                GameCore.PlayerData.CharacterSelected = "Miriam";                 
            }
            else if (charNum == 4)
            {
                DataHolder.CharacterSelected = "Bayaw";
                GameCore.PlayerData.CharacterSelected = "Bayaw";                 
            }
            else if (charNum == 5)
            {
                DataHolder.CharacterSelected = "Duterte";
                GameCore.PlayerData.CharacterSelected = "Duterte";                 
            }
        }
            if (this.selectedCharacter != null)
            {
                this.selectedCharacter.gameObject.SetActive(true);
            }
    }
    
    void HideAllCharacters()
    {
        foreach (Transform character in this.characters)
        {
            character.gameObject.SetActive(false);
        }
    }

    void HandleOnIsGameStartChanged()
    {
        this.Jump();
    }

    void Jump()
    {
        // After this, the local-move targets below are coordinates in PlayerHolder's space, and
        // the jump points' localPosition values are used as such.
        this.selectedCharacter.SetParent(this.PlayerHolder);

        this.selectedCharacter.GetComponent<PlayerAnimator>().Jump();
        this.JumpToPoint1Tween();
    }

    void JumpToPoint1Tween()
    {
        this.selectedCharacter.GetComponent<PlayerAnimator>().JumpUpAnimation();
        // The 0.5-second delay matches JumpParticleDelay, so the first particle appears as the
        // move starts; the model reaches jumpPoint1 at 0.8 seconds.
        this.selectedCharacter.DOLocalMove(this.jumpPoint1.localPosition, 0.3f).SetEase(Ease.Linear).OnComplete(this.JumpToPoint2Tween).SetDelay(0.5f);

        StartCoroutine(JumpParticleDelay());
    }

    IEnumerator JumpParticleDelay()
    {
        yield return new WaitForSeconds(0.5f);
        this.jumpParticle.SetActive(true);
    }

    void JumpToPoint2Tween()
    {
        this.jumpPointCounter++;

        if(this.jumpPointCounter == 1)
        {
            this.selectedCharacter.GetComponent<PlayerAnimator>().JumpDownAnimation();
        }

        // A second 0.3-second leg, so the model lands about 1.1 seconds after the game starts,
        // when StartMoving turns on the second particle.
        this.selectedCharacter.DOLocalMove(this.jumpPoint2.localPosition, 0.3f).SetEase(Ease.Linear).OnComplete(this.StartMoving);
    }

    void StartMoving()
    {
        this.jumpParticle2.SetActive(true);
    }
}
