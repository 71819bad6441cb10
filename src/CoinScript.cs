/*
 * A pickup coin. Touching the player adds to the coin target, plays effects and hides the coin;
 * touching a CoinMagnet-tagged trigger makes Update pull it toward the player every frame.
 * OnEnable restores the local position saved in Awake and clears the pull flag, so a re-enabled
 * coin starts where it was placed.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
	private bool SendToPlayer;
	private Vector3 OriginalPos;
	private float ForceSpeed;

	void Awake()
	{
		OriginalPos = new Vector3 (this.transform.localPosition.x,this.transform.localPosition.y,this.transform.localPosition.z);
	}

	void OnEnable()
	{
		this.transform.localPosition = OriginalPos;
		SendToPlayer = false;
	}



	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Player")
		{
			// The amount rises by 0.5 per DecalLvl, from 1 at level 0 to 3.5 at level 5; any other
			// level adds nothing. CoinNumber then eases its display toward CoinNoTo.
			if (DataHolder.DecalLvl == 0)
				CoinNumber.CoinNoTo += 1;
			else if (DataHolder.DecalLvl == 1)
				CoinNumber.CoinNoTo += 1.5f;
			else if (DataHolder.DecalLvl == 2)
				CoinNumber.CoinNoTo += 2;
			else if (DataHolder.DecalLvl == 3)
				CoinNumber.CoinNoTo += 2.5f;
			else if (DataHolder.DecalLvl == 4)
				CoinNumber.CoinNoTo += 3;
			else if (DataHolder.DecalLvl == 5)
				CoinNumber.CoinNoTo += 3.5f;
			SoundController.get.PlayCoinSFX();
			PlayerMover.Instance.PlayCoinParticle();
			this.gameObject.SetActive (false);
		}
		else if(other.tag == "CoinMagnet")
		{
			SendToPlayer = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (SendToPlayer) 
		{
			// The Lerp factor is half the player's speed times deltaTime, so speed 20 gives 10 *
			// deltaTime; the target point is one unit above the player.
			ForceSpeed = PlayerMover.get.MovementSpeed / 2;
			this.transform.position = Vector3.Lerp (this.transform.position, new Vector3 (PlayerMover.get.transform.position.x, PlayerMover.get.transform.position.y+1, PlayerMover.get.transform.position.z), Time.deltaTime * ForceSpeed);
		}
	}
}
