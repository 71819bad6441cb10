using UnityEngine;

public class RendererBlinker : MonoBehaviour {

	/// <summary>
	/// Shared by every blinker: any positive value makes all of them blink at once, and it is
	/// decremented once a frame, by whichever instance updates first.
	/// </summary>
	public static float RecoveryDuration = 0;
	static int decrementedFrame;

	Material Mat;
	Color color;
	float colorFloat = 1;
	float FadeDuration;
	float colorTo; 

	Shader TransparentTexture;
	Shader UnlitTexture;

	public Renderer ObjectRenderer;

	void Start () {
		ObjectRenderer = GetComponent<Renderer>();
		Mat = GetComponent<Renderer>().material;
		color = Mat.color;
		TransparentTexture = Shader.Find("VacuumShaders/Curved World/Unlit/Transparent/Texture");
		UnlitTexture = Shader.Find("VacuumShaders/Curved World/Unlit/Texture");
		ObjectRenderer.material.shader = UnlitTexture;
	}


	/// <summary>
	/// While RecoveryDuration is positive, alpha toggles target between 0 and 1 every 0.3 s and
	/// eases toward it at rate 15 per second.
	/// </summary>
	void Update () {
		if(RecoveryDuration > 0)
		{
			ObjectRenderer.material.shader = TransparentTexture;
			FadeDuration -= Time.deltaTime;

			if(FadeDuration < 0)
			{
				// colorTo starts at 0, so the first flip sends it to 1 and alpha stays near full
				// until the next flip.
				if(colorTo == 1)
				{
					colorTo = 0;
				}
				else if (colorTo == 0)
				{
					colorTo = 1;
				}
				FadeDuration= 0.3f;
			}

			colorFloat = Mathf.Lerp(colorFloat,colorTo,Time.deltaTime*15);
			color.a = colorFloat;
			Mat.SetColor("_Color", color);
		}
		else if(RecoveryDuration <= 0)
		{
			RecoveryDuration= 0;
			ObjectRenderer.material.shader = UnlitTexture;
		}

		// Decrements even when idle, so the value stays at or just below 0 and every instance takes
		// the reset branch, whichever of them decrements it.
		if (decrementedFrame != Time.frameCount)
		{
			decrementedFrame = Time.frameCount;
			RecoveryDuration -= Time.deltaTime;
		}
	}
}
