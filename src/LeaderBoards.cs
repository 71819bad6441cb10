/*
 * Shows two candidate rankings, one by use count and one by distance travelled. Each row has a
 * rank label, a portrait, a bar scaled to the top row and a value shortened with K, M or B. A
 * toggle picks the source: offline rows come from the player's own totals in DataHolder, and
 * online rows come from a dreamlo board downloaded as '|'-separated lines. Online, any pending
 * local counts are added to the board totals and uploaded, and each successful upload triggers a
 * fresh download. Each successful download is cached in DataHolder's Last fields, and that cache
 * is drawn when a later download fails.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LeaderBoards : MonoBehaviour
{
	/// <summary>
	/// The private code goes into upload URLs and the public code into the download URL; both
	/// follow webURL.
	/// </summary>
	private const string privateCode = "YOUR_DREAMLO_PRIVATE_CODE";
	private const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";
	private const string webURL = "http://dreamlo.com/lb/";

	/// <summary>
	/// Each row's portrait is picked by matching its board username or offline label against fixed
	/// strings; a row whose name matches none of them keeps its previous sprite and label.
	/// </summary>
	public Sprite Roxas, Poe, Binay, Miriam, Bayaw, Duterte;

	/// <summary>
	/// Index j of every UI array is row j. The display loops index bars, pictures and labels by the
	/// length of txtMostUsed or txtTraveledDistance, so all of them must be at least that long.
	/// </summary>
	public Text[] txtCandidateMostUsed, txtCandidateTraveledDistance;
	public Text[] txtMostUsed, txtTraveledDistance;

	public Image[] MostUsedBar, TraveledDistanceBar;
	public Image[] MostUsedPic, TraveledDistancePic;

	/// <summary>
	/// Rows from the last successful download. They stay in board order until DisplayOnlineScore
	/// re-sorts them in place by distance.
	/// </summary>
	public Highscore[] highscoresList;

	/// <summary>
	/// MaxValue is the top row's value, which every bar fill is divided by; RoundToTmp holds a
	/// value already scaled to K, M or B, before it is rounded.
	/// </summary>
	private float MaxValue, RoundToTmp;
	/// <summary>
	/// Parallel rows for the local views: index i of these three arrays is one candidate, so both
	/// sorts swap all three together. They hold six rows, so the text arrays must not have more
	/// slots than that.
	/// </summary>
	private string[] Candidate = new string[6];
	private float[] OfflineMostUsed = new float[6];
	private float[] OfflineDistanceReached = new float[6];

	public GameObject MainMenu, Loading;

	/// <summary>
	/// Set in Awake so OfflineOnlineButtonChanger can reach DisplayMyRecord; a later instance
	/// overwrites it.
	/// </summary>
	public static LeaderBoards get;

	private void Awake()
	{
		get = this;
	}

	private void OnEnable()
	{
		// Invoke finds the method by its string name, so renaming DisplayMyRecord breaks this
		// call.
		Invoke("DisplayMyRecord", 1.5f);
		Loading.SetActive(false);
	}

	/// <summary>
	/// Shared with OfflineOnlineButtonChanger, which reads it to choose the button sprite and sets
	/// it back to false when it is disabled.
	/// </summary>
	public static bool isOnline = false;

	/// <summary>
	/// Flips the source. isOnline must change before ChangeImage, which reads it. Going online
	/// blanks every row and shows Loading until the download is drawn or fails.
	/// </summary>
	public void btnLine ()
	{
		if (isOnline == false) {
			Clear ();
			isOnline = true;
			OfflineOnlineButtonChanger.get.ChangeImage ();
			Loading.SetActive (true);
			DownloadHighscores ();
		}
		else if (isOnline == true) {
			isOnline = false;
			OfflineOnlineButtonChanger.get.ChangeImage ();
			Loading.SetActive (false);
			DisplayMyRecord ();
		}
	}

	public void btnBack()
	{
		SoundController.get.ButtonSFX ();
		transform.parent = transform;
	}

	/// <summary>
	/// Moves larger distances toward the front. Whenever entry i beats entry j, all three fields
	/// are exchanged. Highscore is a struct, and an array element access gives the stored value
	/// itself, so these field assignments change the array in place.
	/// </summary>
	void SortByDistance()
	{
		for (int i = 0; i < highscoresList.Length; i++)
		{
			for (int j = 0; j < highscoresList.Length-1 ; j++)
			{	
				if (highscoresList[i].distanceReached > highscoresList[j].distanceReached)
				{
					int temp = highscoresList[i].distanceReached;
					highscoresList[i].distanceReached = highscoresList[j].distanceReached;
					highscoresList[j].distanceReached = temp;

					int temp1 = highscoresList[i].use;
					highscoresList[i].use = highscoresList[j].use;
					highscoresList[j].use = temp1;

					string temp2 = highscoresList[i].username;
					highscoresList[i].username = highscoresList[j].username;
					highscoresList[j].username = temp2;
				}
			}
		}
	}

	/// <summary>
	/// Called after each parse. When the toggle is offline it falls back to the local totals. When
	/// online it first pushes pending counts, then draws the use ranking in board order and the
	/// distance ranking after re-sorting.
	/// </summary>
	public void DisplayOnlineScore()
	{
		if (isOnline == false) {
			DisplayMyRecord ();
			return;
		}

		for (int i = 0; i < highscoresList.Length; i++)
		{
			// For a candidate already on the board with a non-zero pending use count, the sent
			// value is the board total plus the pending count: board 120 and pending 5 send 125.
			// Pending is zeroed and saved at once, and a failed upload puts the difference back. A
			// candidate missing from the board is never uploaded here.
			if (highscoresList[i].username == "Roxas")
			{
				if (DataHolder.RoxasUsedTmp != 0) {
					AddNewHighscore ("Roxas", highscoresList [i].use + DataHolder.RoxasUsedTmp, highscoresList [i].distanceReached + DataHolder.RoxasTraveledTmp);

					DataHolder.RoxasUsedTmp = 0;
					DataHolder.RoxasTraveledTmp = 0;
					DataHolder.get.Save ();
				}
			}
			else if (highscoresList[i].username == "Binay")
			{
				if (DataHolder.BinayUsedTmp != 0) {
					AddNewHighscore ("Binay", highscoresList [i].use + DataHolder.BinayUsedTmp, highscoresList [i].distanceReached + DataHolder.BinayTraveledTmp);

					DataHolder.BinayUsedTmp = 0;
					DataHolder.BinayTraveledTmp = 0;
					DataHolder.get.Save ();
				}
			}
			else if (highscoresList[i].username == "Poe")
			{
				if (DataHolder.PoeUsedTmp != 0) {
					AddNewHighscore ("Poe", highscoresList [i].use + DataHolder.PoeUsedTmp, highscoresList [i].distanceReached + DataHolder.PoeTraveledTmp);

					DataHolder.PoeUsedTmp = 0;
					DataHolder.PoeTraveledTmp = 0;
					DataHolder.get.Save ();
				}
			}
			else if (highscoresList[i].username == "Miriam")
			{
				if (DataHolder.MiriamUsedTmp != 0) {
					AddNewHighscore ("Miriam", highscoresList [i].use + DataHolder.MiriamUsedTmp, highscoresList [i].distanceReached + DataHolder.MiriamTraveledTmp);

					DataHolder.MiriamUsedTmp = 0;
					DataHolder.MiriamTraveledTmp = 0;
					DataHolder.get.Save ();
				}
			}
			else if (highscoresList[i].username == "Bayaw")
			{
				if (DataHolder.BayawUsedTmp != 0) {
					AddNewHighscore ("Bayaw", highscoresList [i].use + DataHolder.BayawUsedTmp, highscoresList [i].distanceReached + DataHolder.BayawTraveledTmp);

					DataHolder.BayawUsedTmp = 0;
					DataHolder.BayawTraveledTmp = 0;
					DataHolder.get.Save ();
				}
			}
			else if (highscoresList[i].username == "Duterte")
			{
				if (DataHolder.DuterteUsedTmp != 0) {
					AddNewHighscore ("Duterte", highscoresList [i].use + DataHolder.DuterteUsedTmp, highscoresList [i].distanceReached + DataHolder.DuterteTraveledTmp);

					DataHolder.DuterteUsedTmp = 0;
					DataHolder.DuterteTraveledTmp = 0;
					DataHolder.get.Save ();
				}
			}
		}

		// Bars are scaled to entry 0's use, so the first board entry is treated as the largest: 60
		// against 120 fills half. highscoresList[j] is read for every text slot, so the board
		// needs at least that many entries.
		MaxValue = highscoresList [0].use;

		for (int j = 0; j < txtMostUsed.Length; j++)
		{
			MostUsedBar[j].fillAmount = highscoresList [j].use / MaxValue;

			// The label is the rank (j+1), a dot and a display name that differs from the board
			// username.
			if (highscoresList[j].username == "Roxas") {
				txtCandidateMostUsed[j].text = (j+1) + ".Maru";
				MostUsedPic [j].sprite = Roxas;
			} 
			else if (highscoresList[j].username == "Binay") {
				txtCandidateMostUsed[j].text = (j+1) + ".Jojo";
				MostUsedPic [j].sprite = Binay;
			}
			else if (highscoresList[j].username == "Poe") {
				txtCandidateMostUsed[j].text = (j+1) + ".Grasya";
				MostUsedPic [j].sprite = Poe;
			}
			else if (highscoresList[j].username == "Miriam") {
				txtCandidateMostUsed[j].text = (j+1) + ".Merry";
				MostUsedPic [j].sprite = Miriam;
			}
			else if (highscoresList[j].username == "Bayaw") {
				txtCandidateMostUsed[j].text = (j+1) + ".Bayaw";
				MostUsedPic [j].sprite = Bayaw;
			}
			else if (highscoresList[j].username == "Duterte") {
				txtCandidateMostUsed[j].text = (j+1) + ".Rod";
				MostUsedPic [j].sprite = Duterte;
			}

			// The thresholds are strict, so exactly 1000 prints as " - 1000". For 2,345,678,
			// division gives 2.345678, which rounds to " - 2.35M".
			if (highscoresList[j].use > 1000000000)
			{
				RoundToTmp = highscoresList[j].use / 1000000000f;
				txtMostUsed[j].text = " - " + System.Math.Round(RoundToTmp,2) + "B";
			}
			else if (highscoresList[j].use > 1000000)
			{
				RoundToTmp = highscoresList[j].use / 1000000f;
				txtMostUsed[j].text = " - " + System.Math.Round(RoundToTmp,2) +  "M";
			}
			else if (highscoresList[j].use > 1000)
			{				
				RoundToTmp = highscoresList[j].use / 1000f;
				txtMostUsed[j].text = " - " + System.Math.Round(RoundToTmp,2) + "K";
			}
			else {
				txtMostUsed[j].text = " - " + highscoresList[j].use;
			}
		}

		// This re-sort leaves highscoresList in distance order for everything that runs later.
		// SaveScoreToLast and the failed-upload path look entries up by username, so the order
		// does not affect them.
		SortByDistance ();

		// Same scaling as the use bars, now against the largest distance after sorting.
		MaxValue = highscoresList [0].distanceReached;

		for (int j = 0; j < txtTraveledDistance.Length; j++)
		{
			TraveledDistanceBar[j].fillAmount = highscoresList [j].distanceReached / MaxValue;

			if (highscoresList[j].username == "Roxas") {
				txtCandidateTraveledDistance[j].text = (j+1) + ".Maru";
				TraveledDistancePic [j].sprite = Roxas;
			} 
			else if (highscoresList[j].username == "Binay") {
				txtCandidateTraveledDistance[j].text = (j+1) + ".Jojo";
				TraveledDistancePic [j].sprite = Binay;
			}
			else if (highscoresList[j].username == "Poe") {
				txtCandidateTraveledDistance[j].text = (j+1) + ".Grasya";
				TraveledDistancePic [j].sprite = Poe;
			}
			else if (highscoresList[j].username == "Miriam") {
				txtCandidateTraveledDistance[j].text = (j+1) + ".Merry";
				TraveledDistancePic [j].sprite = Miriam;
			}
			else if (highscoresList[j].username == "Bayaw") {
				txtCandidateTraveledDistance[j].text = (j+1) + ".Bayaw";
				TraveledDistancePic [j].sprite = Bayaw;
			}
			else if (highscoresList[j].username == "Duterte") {
				txtCandidateTraveledDistance[j].text = (j+1) + ".Rod";
				TraveledDistancePic [j].sprite = Duterte;
			}
			
			if (highscoresList[j].distanceReached > 1000000000)
			{
				RoundToTmp = highscoresList[j].distanceReached/1000000000f;
				txtTraveledDistance[j].text = " - " + System.Math.Round(RoundToTmp,2) + "B";
			}
			else if (highscoresList[j].distanceReached > 1000000)
			{
				RoundToTmp = highscoresList[j].distanceReached/1000000f;
				txtTraveledDistance[j].text = " - " + System.Math.Round(RoundToTmp,2) + "M";
			}
			else if (highscoresList[j].distanceReached > 1000)
			{
				RoundToTmp = highscoresList[j].distanceReached/1000f;
				txtTraveledDistance[j].text = " - " + System.Math.Round(RoundToTmp,2) + "K";
			}
			else {
				txtTraveledDistance[j].text = " - " + highscoresList[j].distanceReached;
			}
		}
	}

	/// <summary>
	/// Runs when a download fails. It draws the cached board copy held in DataHolder's Last fields,
	/// which SaveScoreToLast filled after the previous successful download.
	/// </summary>
	private void DisplayOfflineRecord()
	{
		Loading.SetActive (false);

		// These labels are also the keys for the portrait lookup below, so each one must match a
		// string compared there.
		Candidate [0] = "Maru"; 			OfflineMostUsed [0] = DataHolder.RoxasUsedLast;    	OfflineDistanceReached [0] = DataHolder.RoxasTraveledLast; 
		Candidate [1] = "Grasya"; 			OfflineMostUsed [1] = DataHolder.PoeUsedLast;      	OfflineDistanceReached [1] = DataHolder.PoeTraveledLast; 
		Candidate [2] = "Jojo"; 			OfflineMostUsed [2] = DataHolder.BinayUsedLast;    	OfflineDistanceReached [2] = DataHolder.BinayTraveledLast; 
		Candidate [3] = "Merry"; 			OfflineMostUsed [3] = DataHolder.MiriamUsedLast;   	OfflineDistanceReached [3] = DataHolder.MiriamTraveledLast; 
		Candidate [4] = "Bayaw"; 			OfflineMostUsed [4] = DataHolder.BayawUsedLast;    	OfflineDistanceReached [4] = DataHolder.BayawTraveledLast; 
		Candidate [5] = "Rod"; 				OfflineMostUsed [5] = DataHolder.DuterteUsedLast;  	OfflineDistanceReached [5] = DataHolder.DuterteTraveledLast; 

		// Sorting by use carries each row's distance along, so the later distance sort starts from
		// use order.
		SortOfflineMostUsed ();

		// Math.Max with 1 keeps the divisor above zero: if every candidate has 0, the bars fill to
		// 0 instead of dividing by zero.
		MaxValue = System.Math.Max (OfflineMostUsed [0], 1);

		for (int i = 0; i < txtMostUsed.Length; i++)
		{
			MostUsedBar[i].fillAmount = OfflineMostUsed [i] / MaxValue;

			txtCandidateMostUsed [i].text = (i+1) + "." + Candidate[i];

			// A float divided by an int literal is float division: 1500 becomes 1.5 and prints " -
			// 1.5K". Values of 1000 or less are printed unchanged.
			if (OfflineMostUsed[i] > 1000000000)
			{
				RoundToTmp = OfflineMostUsed[i]/1000000000;
				txtMostUsed[i].text = " - " + System.Math.Round(RoundToTmp,2) + "B";
			}
			else if (OfflineMostUsed[i] > 1000000)
			{
				RoundToTmp = OfflineMostUsed [i] / 1000000;
				txtMostUsed [i].text = " - " + System.Math.Round (RoundToTmp, 2) + "M";
			}
			else if (OfflineMostUsed [i] > 1000)
			{
				RoundToTmp = OfflineMostUsed [i] / 1000;
				txtMostUsed [i].text = " - " + System.Math.Round (RoundToTmp, 2) + "K";
			}
			else {
				txtMostUsed [i].text = " - " + OfflineMostUsed [i];
			}

			if (Candidate [i] == "Maru") {
				MostUsedPic [i].sprite = Roxas;
			}
			else if (Candidate [i] == "Grasya") {
				MostUsedPic [i].sprite = Poe;
			}
			else if (Candidate [i] == "Jojo") {
				MostUsedPic [i].sprite = Binay;
			}
			else if (Candidate [i] == "Merry") {
				MostUsedPic [i].sprite = Miriam;
			}
			else if (Candidate [i] == "Bayaw") {
				MostUsedPic [i].sprite = Bayaw;
			}
			else if (Candidate [i] == "Rod") {
				MostUsedPic [i].sprite = Duterte;
			}
		}

		// Re-sorts the same rows by distance; labels and pictures below are rewritten from the new
		// order.
		SortOfflineDistanceReached ();

		MaxValue = System.Math.Max (OfflineDistanceReached [0], 1);

		// This loop fills the distance slots but is bounded by txtMostUsed, so the two text arrays
		// are taken to be the same length.
		for (int i = 0; i < txtMostUsed.Length; i++)
		{
			TraveledDistanceBar[i].fillAmount =  OfflineDistanceReached [i] / MaxValue;
			txtCandidateTraveledDistance [i].text = (i+1) + "." + Candidate [i];

			if (OfflineDistanceReached[i] > 1000000000)
			{
				RoundToTmp = OfflineDistanceReached[i] / 1000000000;
				txtTraveledDistance[i].text = " - " + System.Math.Round(RoundToTmp,2) + "B";
			}
			else if (OfflineDistanceReached[i] > 1000000)
			{
				RoundToTmp = OfflineDistanceReached[i] / 1000000;
				txtTraveledDistance[i].text = " - " + System.Math.Round(RoundToTmp, 2) + "M";
			}
			else if (OfflineDistanceReached[i] > 1000)
			{
				RoundToTmp = OfflineDistanceReached[i] / 1000;
				txtTraveledDistance[i].text = " - " + System.Math.Round(RoundToTmp, 2) + "K";
			}
			else {
				txtTraveledDistance[i].text = " - " + OfflineDistanceReached[i];
			}

			if (Candidate [i] == "Maru") {
				TraveledDistancePic [i].sprite = Roxas;
			}
			else if (Candidate [i] == "Grasya") {
				TraveledDistancePic [i].sprite = Poe;
			}
			else if (Candidate [i] == "Jojo") {
				TraveledDistancePic [i].sprite = Binay;
			}
			else if (Candidate [i] == "Merry") {
				TraveledDistancePic [i].sprite = Miriam;
			}
			else if (Candidate [i] == "Bayaw") {
				TraveledDistancePic [i].sprite = Bayaw;
			}
			else if (Candidate [i] == "Rod") {
				TraveledDistancePic [i].sprite = Duterte;
			}
		}
	}

	/// <summary>
	/// Draws the same way as DisplayOfflineRecord, but from the player's own running totals (the
	/// DataHolder fields without Last). It runs on enable, when the toggle goes offline, and when
	/// OfflineOnlineButtonChanger is disabled.
	/// </summary>
	public void DisplayMyRecord()
	{
		Loading.SetActive (false);

		Candidate [0] = "Maru"; 			OfflineMostUsed [0] = DataHolder.RoxasUsed;    	  OfflineDistanceReached [0] = DataHolder.RoxasTraveled; 
		Candidate [1] = "Grasya"; 			OfflineMostUsed [1] = DataHolder.PoeUsed;      	  OfflineDistanceReached [1] = DataHolder.PoeTraveled; 
		Candidate [2] = "Jojo"; 			OfflineMostUsed [2] = DataHolder.BinayUsed;    	  OfflineDistanceReached [2] = DataHolder.BinayTraveled; 
		Candidate [3] = "Merry"; 			OfflineMostUsed [3] = DataHolder.MiriamUsed;   	  OfflineDistanceReached [3] = DataHolder.MiriamTraveled; 
		Candidate [4] = "Bayaw"; 			OfflineMostUsed [4] = DataHolder.BayawUsed;    	  OfflineDistanceReached [4] = DataHolder.BayawTraveled; 
		Candidate [5] = "Rod"; 				OfflineMostUsed [5] = DataHolder.DuterteUsed;  	  OfflineDistanceReached [5] = DataHolder.DuterteTraveled; 

		SortOfflineMostUsed ();

		MaxValue = System.Math.Max (OfflineMostUsed [0], 1);

		for (int i = 0; i < txtMostUsed.Length; i++)
		{
			MostUsedBar[i].fillAmount = OfflineMostUsed [i] / MaxValue;

			txtCandidateMostUsed [i].text = (i+1) + "." + Candidate[i];

			if (OfflineMostUsed[i] > 1000000000)
			{
				RoundToTmp = OfflineMostUsed[i]/1000000000;
				txtMostUsed[i].text = " - " + System.Math.Round(RoundToTmp,2) + "B";
			}
			else if (OfflineMostUsed[i] > 1000000)
			{
				RoundToTmp = OfflineMostUsed[i]/1000000;
				txtMostUsed[i].text = " - " + System.Math.Round(RoundToTmp,2) + "M";
			}
			else if (OfflineMostUsed[i] > 1000)
			{
				RoundToTmp = OfflineMostUsed [i] / 1000;
				txtMostUsed [i].text = " - " + System.Math.Round (RoundToTmp, 2) + "K";
			}
			else {
				txtMostUsed [i].text = " - " + OfflineMostUsed [i];
			}

			if (Candidate [i] == "Maru") {
				MostUsedPic [i].sprite = Roxas;
			}
			else if (Candidate [i] == "Grasya") {
				MostUsedPic [i].sprite = Poe;
			}
			else if (Candidate [i] == "Jojo") {
				MostUsedPic [i].sprite = Binay;
			}
			else if (Candidate [i] == "Merry") {
				MostUsedPic [i].sprite = Miriam;
			}
			else if (Candidate [i] == "Bayaw") {
				MostUsedPic [i].sprite = Bayaw;
			}
			else if (Candidate [i] == "Rod") {
				MostUsedPic [i].sprite = Duterte;
			}
		}

		SortOfflineDistanceReached ();

		MaxValue = System.Math.Max (OfflineDistanceReached [0], 1);

		for (int i = 0; i < txtMostUsed.Length; i++)
		{
			TraveledDistanceBar[i].fillAmount =  OfflineDistanceReached [i] / MaxValue;
			txtCandidateTraveledDistance [i].text = (i+1) + "." + Candidate [i];


			if (OfflineDistanceReached[i] > 1000000000)
			{
				RoundToTmp = OfflineDistanceReached[i] / 1000000000;
				txtTraveledDistance[i].text = " - " + System.Math.Round(RoundToTmp,2) + "B";
			}
			else if (OfflineDistanceReached[i] > 1000000)
			{
				RoundToTmp = OfflineDistanceReached[i] / 1000000;
				txtTraveledDistance[i].text = " - " + System.Math.Round(RoundToTmp, 2) + "M";
			}
			else if (OfflineDistanceReached[i] > 1000)
			{
				RoundToTmp = OfflineDistanceReached[i] / 1000;
				txtTraveledDistance[i].text = " - " + System.Math.Round(RoundToTmp, 2) + "K";
			}
			else {
				txtTraveledDistance[i].text = " - " + OfflineDistanceReached[i];
			}

			if (Candidate [i] == "Maru") {
				TraveledDistancePic [i].sprite = Roxas;
			}
			else if (Candidate [i] == "Grasya") {
				TraveledDistancePic [i].sprite = Poe;
			}
			else if (Candidate [i] == "Jojo") {
				TraveledDistancePic [i].sprite = Binay;
			}
			else if (Candidate [i] == "Merry") {
				TraveledDistancePic [i].sprite = Miriam;
			}
			else if (Candidate [i] == "Bayaw") {
				TraveledDistancePic [i].sprite = Bayaw;
			}
			else if (Candidate [i] == "Rod") {
				TraveledDistancePic [i].sprite = Duterte;
			}
		}
	}

	/// <summary>
	/// Exchange sort on use counts, with larger counts moving toward index 0. Each swap also moves
	/// Candidate and OfflineDistanceReached, so a row's label and distance stay with its count.
	/// </summary>
	private void SortOfflineMostUsed()
	{
		for (int i = 0; i < OfflineMostUsed.Length; i++)
		{
			for (int j = 0; j < OfflineMostUsed.Length-1 ; j++)
			{	
				if (OfflineMostUsed[i] > OfflineMostUsed[j])
				{
					float temp = OfflineMostUsed[i];
					OfflineMostUsed[i] = OfflineMostUsed[j];
					OfflineMostUsed[j] = temp;

					string temp1 = Candidate[i];
					Candidate[i] = Candidate[j];
					Candidate[j] = temp1;

					float temp2 = OfflineDistanceReached[i];
					OfflineDistanceReached[i] = OfflineDistanceReached[j];
					OfflineDistanceReached[j] = temp2;
				}
			}
		}
	}

	/// <summary>
	/// The same exchange pattern keyed on distance, again swapping all three arrays so each row
	/// stays intact.
	/// </summary>
	private void SortOfflineDistanceReached()
	{
		for (int i = 0; i < OfflineDistanceReached.Length; i++)
		{
			for (int j = 0; j < OfflineDistanceReached.Length-1 ; j++)
			{	
				if (OfflineDistanceReached[i] > OfflineDistanceReached[j])
				{
					float temp = OfflineMostUsed[i];
					OfflineMostUsed[i] = OfflineMostUsed[j];
					OfflineMostUsed[j] = temp;

					string temp1 = Candidate[i];
					Candidate[i] = Candidate[j];
					Candidate[j] = temp1;

					float temp2 = OfflineDistanceReached[i];
					OfflineDistanceReached[i] = OfflineDistanceReached[j];
					OfflineDistanceReached[j] = temp2;
				}
			}
		}
	}

	/// <summary>
	/// Zeroes and saves the cached board copy before each parse, so a candidate absent from the new
	/// download stays at 0 in the cache.
	/// </summary>
	private void ClearLastRecord()
	{
		DataHolder.RoxasUsedLast = 0;	DataHolder.RoxasTraveledLast = 0;

		DataHolder.BinayUsedLast = 0;	DataHolder.BinayTraveledLast = 0;

		DataHolder.PoeUsedLast = 0;		DataHolder.PoeTraveledLast = 0;

		DataHolder.MiriamUsedLast = 0;	DataHolder.MiriamTraveledLast = 0;

		DataHolder.BayawUsedLast = 0;	DataHolder.BayawTraveledLast = 0;

		DataHolder.DuterteUsedLast = 0;	DataHolder.DuterteTraveledLast = 0;

		DataHolder.get.Save ();
	}

	public void AddNewHighscore (string username, int use, int distanceReached)
	{
		// Runs as a coroutine because the request completes over later frames.
		StartCoroutine (UploadNewHighscore (username, use, distanceReached));
	}

	IEnumerator UploadNewHighscore (string username, int use, int distanceReached)
	{
		// The username is URL-escaped; the totals go in as plain integer path segments.
		WWW www = new WWW(webURL + privateCode + "/add/" + WWW.EscapeURL(username) + "/" + use + "/" + distanceReached);
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			// A fresh download redraws the board. DisplayOnlineScore then finds the pending
			// counters for this name already zeroed and sends nothing more for it.
			DownloadHighscores ();
		}
		else
		{
			// The board did not take the counts: what was added to its numbers is pending again.
			for (int i = 0; i < highscoresList.Length; i++)
			{
				// Subtracting the board value that was added recovers the pending part: 125 sent
				// against a board value of 120 leaves 5 to add back.
				if (highscoresList[i].username == username) {
					use -= highscoresList[i].use;
					distanceReached -= highscoresList[i].distanceReached;
				}
			}

			if (username == "Roxas") { DataHolder.RoxasUsedTmp += use; DataHolder.RoxasTraveledTmp += distanceReached; }
			else if (username == "Binay") { DataHolder.BinayUsedTmp += use; DataHolder.BinayTraveledTmp += distanceReached; }
			else if (username == "Poe") { DataHolder.PoeUsedTmp += use; DataHolder.PoeTraveledTmp += distanceReached; }
			else if (username == "Miriam") { DataHolder.MiriamUsedTmp += use; DataHolder.MiriamTraveledTmp += distanceReached; }
			else if (username == "Bayaw") { DataHolder.BayawUsedTmp += use; DataHolder.BayawTraveledTmp += distanceReached; }
			else if (username == "Duterte") { DataHolder.DuterteUsedTmp += use; DataHolder.DuterteTraveledTmp += distanceReached; }
			DataHolder.get.Save ();
		}
	}

	public void DownloadHighscores()
	{
		// Starts only when this object's own active flag is set, because Unity will not run a
		// coroutine on an inactive object; otherwise nothing is fetched.
		if (gameObject.activeSelf == true) {
			StartCoroutine ("DownloadHighscoresFromDatabase");
		}
	}

	IEnumerator DownloadHighscoresFromDatabase()
	{
		WWW www = new WWW(webURL + publicCode + "/pipe/");
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			// The old cache is cleared before parsing, so the cache ends up matching exactly this
			// download.
			ClearLastRecord ();
			FormatHighscore(www.text);
		}
		else
		{
			// Falls back to the previous cached copy rather than the player's own totals.
			DisplayOfflineRecord ();
		}
	}

	void FormatHighscore (string textStream)
	{
		// Blank lines are dropped. Each remaining line needs at least three '|' fields, with
		// integers in the second and third, or indexing or int.Parse throws and nothing after it
		// runs. For example, "Name|120|4500" gives use 120 and distance 4500.
		string[] entries = textStream.Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		highscoresList = new Highscore[entries.Length];

		for (int i = 0; i < entries.Length; i ++)
		{
			string[] entryInfo = entries[i].Split (new char [] { '|' });
			string username = entryInfo[0];
			int use = int.Parse(entryInfo[1]);
			int distanceReached = int.Parse (entryInfo [2]);
			highscoresList [i] = new Highscore (username, use, distanceReached);
		}

		Loading.SetActive (false);

		// This may start uploads whose success triggers another download and another pass through
		// this method.
		DisplayOnlineScore ();

		// Runs after DisplayOnlineScore, so the cache gets the downloaded totals, not the values
		// just uploaded.
		SaveScoreToLast ();
	}

	void SaveScoreToLast ()
	{
		for (int i = 0; i < highscoresList.Length; i++)
		{
			if (highscoresList[i].username == "Roxas")
			{
				DataHolder.RoxasUsedLast = highscoresList[i].use;
				DataHolder.RoxasTraveledLast = highscoresList[i].distanceReached;
			}
			else if (highscoresList[i].username == "Binay")
			{
				DataHolder.BinayUsedLast = highscoresList[i].use;
				DataHolder.BinayTraveledLast = highscoresList[i].distanceReached;
			}
			else if (highscoresList[i].username == "Poe")
			{
				DataHolder.PoeUsedLast = highscoresList[i].use;
				DataHolder.PoeTraveledLast = highscoresList[i].distanceReached;
			}
			else if (highscoresList[i].username == "Miriam")
			{
				DataHolder.MiriamUsedLast = highscoresList[i].use;
				DataHolder.MiriamTraveledLast = highscoresList[i].distanceReached;
			}
			else if (highscoresList[i].username == "Bayaw")
			{
				DataHolder.BayawUsedLast = highscoresList[i].use;
				DataHolder.BayawTraveledLast = highscoresList[i].distanceReached;
			}
			else if (highscoresList[i].username == "Duterte")
			{
				DataHolder.DuterteUsedLast = highscoresList[i].use;
				DataHolder.DuterteTraveledLast = highscoresList[i].distanceReached;
			}
		}
		DataHolder.get.Save ();
	}

	/// <summary>
	/// Blanks every row to its rank number, a "0" value and an empty bar while the download is
	/// pending.
	/// </summary>
	void Clear()
	{		
		for (int i = 0; i < txtCandidateMostUsed.Length; i++) {
			txtCandidateMostUsed [i].text = (i+1) + ".";
		}

		for (int i = 0; i < txtCandidateTraveledDistance.Length; i++) {
			txtCandidateTraveledDistance [i].text = (i+1) + ".";

		}

		for (int j = 0; j < txtMostUsed.Length; j++) {
			txtMostUsed [j].text = "0";
		}

		for (int j = 0; j < txtTraveledDistance.Length; j++) {
			txtTraveledDistance [j].text = "0";

		}

		for (int i = 0; i < MostUsedBar.Length; i++) {
			MostUsedBar [i].fillAmount = 0;
		}

		for (int i = 0; i < TraveledDistanceBar.Length; i++) {
			TraveledDistanceBar [i].fillAmount = 0;
		}
	}

	/// <summary>
	/// Opens an external page in the system browser.
	/// </summary>
	public void TV5ButtonOnClicked()
	{
		Application.OpenURL ("https://www.facebook.com/ExampleChannel");
	}

	public void News5ButtonOnClicked()
	{
		Application.OpenURL ("http://www.news.example");
	}
}

/// <summary>
/// One board row, parsed from a downloaded line. It is a value type, so copies are independent of
/// the array.
/// </summary>
public struct Highscore
{
	public string username;
	public int use;
	public int distanceReached;


	public Highscore(string _username, int _use, int _distanceReaced)
	{
		username = _username;
		use = _use;
		distanceReached = _distanceReaced;
	}

}
