/*
 * Demo controller. Start copies the water handler's colour and offset flags, sets the sky
 * manager's time to Sun_time_start and looks up the water height component. OnGUI draws three
 * water-shader buttons when a water handler exists. When HUD_ON is set, it also draws a location
 * row driven by the "TouristDemo2" PlayerPrefs index, whose Prev/Next buttons step the index and
 * load a scene for values 2 to 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Nordarex.SKYMASTER {
public class SKYMASTER_DemoV34WEBGL : MonoBehaviour {
	
	/// <summary>
	/// Applied once, through SET_TIME in Start.
	/// </summary>
	public float Sun_time_start = 10.25f; 
	
	public GameObject SKYMASTER_OBJ;
	private SkyMasterManager SUNMASTER;
	public bool HUD_ON = true;
	
	private bool set_sun_start = false;
	private float Dome_rot = 0;
	private float Camera_up = 0;
	
	private float TOD = 0;
	private float SPEED = 0.01f;
	
	private WaterHeightSM WaterHeightHandle;
	private WaterHandlerSM WaterHandler;
	
		private int windowsON = 2;	
		public Transform windowsSpot;
		public Transform underwaterSpot;
		
		public Transform AtollViewSpot;
		public Transform oceanSpot;
		
		public Transform boatSpot;
		public Transform boatSpot2;
		public Transform smokeSPOT;
		
	public GameObject farOceanplane;

	private bool offsetsON;
	private bool colorsON;

	// Use this for initialization
	void Start () {
	
		WaterHandler = FindFirstObjectByType<WaterHandlerSM>();
		if (WaterHandler) {
			// Local copies keep the button labels in sync with the handler's starting state.
			colorsON = WaterHandler.COLORS_ON;
			offsetsON = WaterHandler.OFFSETS_ON;
		}
		
		if(SUNMASTER == null)
		 SUNMASTER = GameObject.FindFirstObjectByType<SkyMasterManager>();
		if(SUNMASTER)
		 SUNMASTER.SET_TIME ( Sun_time_start) ;
		
		WaterHeightHandle = FindFirstObjectByType<WaterHeightSM>();
	}
	
	void OnGUI()
	{
	  if(WaterHandler != null){
	 
      // The label names the action a click will take: "Off" while colours are on.
      if (GUI.Button(new Rect(0,60,150,30), "Water Shader " + 
	  (colorsON == true? "Off" : "On"))) 
	  {
         colorsON = !colorsON;
			WaterHandler.COLORS_ON = colorsON;

		Debug.LogError("Water Shader: " + colorsON);
		}

	  if (GUI.Button(new Rect(0,90,150,30), "Water Shader Offset" + 
	  (offsetsON == true? "Off" : "On"))) 
	  {
           offsetsON = !offsetsON;
			WaterHandler.OFFSETS_ON = offsetsON;
		Debug.LogError("Water Shader Offset mul: " + offsetsON);

	  }

	  if (GUI.Button(new Rect(0,120,150,30), "Reset Water Shader")) 
	  {
        // The reset is invoked ten times in a row on a single click.
        for (int i = 0; i< 10; i++)
           WaterHandler.SetResetWaterShader();
		Debug.LogError("Water Shader Offset mul reset");

	  }
	  
	  }

	if(HUD_ON){
	
	 // Vertical position of the location row; it moves up to 90 when the "CLOUDS_ONLY_DEMO_V3"
	 // preference is 1.
	 var StepY = 150f;
	 
	 if(PlayerPrefs.GetInt("CLOUDS_ONLY_DEMO_V3" , 0) == 1)
		 StepY = 90f;

		// x works out to 120 + 270 - 350 - 90 = -50, and the other row items use the same offset
		// from their own base.
		if (GUI.Button(new Rect(120 + 270- 350 - 90,(StepY),70,30), "Trader Far")) 
		if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 1) 
			{
				SceneManager.LoadScene("LOCATIONImmersiveSKYMASTER");
			}
		GUI.Box(new Rect(254-120 + 270- 350 - 90,StepY,120,30), "Location "+ PlayerPrefs.GetInt("TouristDemo2" , 0));
		if (GUI.Button(new Rect(394-120 + 270- 350 - 90,StepY,70,30), "<<#>>")) 
		{
			Application.OpenURL("https://docs.example/sky-demo-guide");
		}
		
		if (GUI.Button(new Rect(502-120 + 270- 350 - 90,StepY,50,30), "<Prev>")) 
		{
			// Decrements with no bound, and values of 1 or outside 2 to 5 load nothing; e.g.
			// stepping from 3 to 2 loads the vegetation scene.
			PlayerPrefs.SetInt("TouristDemo2" , PlayerPrefs.GetInt("TouristDemo2" , 0)  - 1) ;
			
			// Set to 1 on each Prev or Next click.
			PlayerPrefs.SetInt("TouristDemo2USE" , 1) ;

 			if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 1) 
			{
			}
			else if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 2) 
			{
				SceneManager.LoadScene("LOCATIONvegetationSKYMASTER");
			}
			else if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 3) 
			{
				SceneManager.LoadScene("LOCATIONweaponSKYMASTER");
			}
			else if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 4) 
			{
				SceneManager.LoadScene("WaterDemoTreasureLocSKYMASTER");
			}
			else if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 5) 
			{
				SceneManager.LoadScene("DEMO_ELEMENTALlocation");
			}
		}
		if (GUI.Button(new Rect(564-120 + 270- 350 - 90,StepY,50,30), "<Next>")) 
		{
		
			// Mirrors Prev: increments the index and loads the scene mapped to the new value.
			PlayerPrefs.SetInt("TouristDemo2" , PlayerPrefs.GetInt("TouristDemo2" , 0)  + 1) ;

			PlayerPrefs.SetInt("TouristDemo2USE" , 1) ;
			
 			if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 1) 
			{
			}
			else if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 2) 
			{
				SceneManager.LoadScene("LOCATIONvegetationSKYMASTER");
			}
			else if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 3) 
			{
				SceneManager.LoadScene("LOCATIONweaponSKYMASTER");
			}
			else if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 4) 
			{
				SceneManager.LoadScene("WaterDemoTreasureLocSKYMASTER");
			}
			else if (PlayerPrefs.GetInt("TouristDemo2" , 0) == 5) 
			{
				SceneManager.LoadScene("DEMO_ELEMENTALlocation");
			}
		}
	}
  }

	}
	
}//end of namespace
