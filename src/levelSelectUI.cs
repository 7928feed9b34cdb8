/*
 * Draws a two-stage immediate-mode menu: a planet screen whose Select button sets selectPlanet to
 * false, then a grid of level buttons that look locked or unlocked according to the
 * "levelCompleted" PlayerPrefs value. Clicking an unlocked level stores its 1-based number in
 * GameManager.Level and fades to "planet2"; the quit button and the Escape key fade to "accueil".
 */
using UnityEngine;
using UnityEngine.Audio;


public class levelSelectUI : MonoBehaviour
{
	public 	bool UIButtonChoose;
	public 	bool UIButtonExit;
	public 	GUISkin UISkin;
	public AudioMixer MusicMixer;

	public 	string title = "Select Planet";
	public string planetName= "P a n d o r a";
	public bool selectPlanet = true;

	public int maxLevel = 32;
	public int hspace = 20;
	public int vspace = 20;
	public int hStartSpace = 60;
	public int vStartSpace = 160;

	/// <summary>
	/// Holds this frame's click result for each cell; the 3 by 8 grid fills only the first 24
	/// slots.
	/// </summary>
	public bool[] UICheckLevel= new bool[32];


	void Start()
	{
		GetComponent<AdsManager> ().showAdsInt ();
		MusicMixer.SetFloat("MusicPitch",1f);
	}
	
	void OnGUI () 
	{
		GUI.skin= UISkin;

		UIButtonExit = GUI.Button(new Rect(Screen.width - 90,18,70,70)," ",UISkin.GetStyle("button-quit")); 
		if (UIButtonExit)
		{
			AudioManager.Play("Select");
			goBackHome();
		}


		if(selectPlanet){
			UIButtonChoose = GUI.Button(new Rect(Screen.width / 2 - Screen.width/8,Screen.height - 40 - Screen.height /6,Screen.width / 4, Screen.height / 6),"Select",UISkin.GetStyle("button-center")); 

			// Each label is drawn twice in the same rect, the shadow style first so the plain text
			// lands on top.
			GUI.Label(new Rect(Screen.width / 2 - 50, 60,100,40),title,UISkin.GetStyle("shadow"));
			GUI.Label(new Rect(Screen.width / 2 - 50, 60,100,40),title); 

			GUI.Label(new Rect(Screen.width /2 - 200,140,400,20),planetName, UISkin.GetStyle("miniMessageShadow"));
			GUI.Label(new Rect(Screen.width /2 - 200,140,400,20),planetName, UISkin.GetStyle("miniMessage")); 

			if(UIButtonChoose)
			{
				AudioManager.Play("Select");
				selectPlanet = false;
			}
		}else{
			GUI.Label(new Rect(Screen.width / 2 - 50, 60,100,40),"Select level",UISkin.GetStyle("shadow"));
			GUI.Label(new Rect(Screen.width / 2 - 50, 60,100,40),"Select level"); 

			int unitSize = Screen.width/12;
			int hunitSize = unitSize;
			
			// Shares the width left after 60-pixel margins and 8 cells among the 7 gaps, so at
			// 1200 wide unitSize is 100 and hspace is (1200-120-800)/7 = 40.
			hspace = (Screen.width - 120 - 8 * unitSize) / 7;

			int levelCounter = 0;
			
			for(int i =0; i<3;i++)
			{
				for(int j =0; j<8;j++)
				{
					bool unlockedLevel = isLevelUnlocked(levelCounter);
					GUIStyle levelStyle;
					if (unlockedLevel)
							levelStyle = UISkin.GetStyle("checkUnLock");
					else
						levelStyle =  UISkin.GetStyle("checklock");
					
						// Rows also step by hspace, so vertical and horizontal gaps match.
						UICheckLevel[levelCounter] = GUI.Button(new Rect(60 + j * (unitSize + hspace) , 160 +i * (hunitSize + hspace),unitSize,hunitSize),
														" ",
													   levelStyle); 
					// Clicks on locked cells are drawn but never load anything.
					if(UICheckLevel[levelCounter] && unlockedLevel)
							loadLevel(levelCounter+1);
					
					
					levelCounter++; //le numéro de level = levelCounter + 1
				}
			}
		}
	

		
		
	}




	
	void Update()
	{		
		if (Input.GetKeyDown(KeyCode.Escape))
		{			
			goBackHome();
		}
	}	
	
	void goBackHome()
	{
		AutoFade.LoadLevel("accueil",1,1,Color.white);
	}



	bool isLevelUnlocked(int l)
	{
		int levelcompleted =PlayerPrefs.GetInt("levelCompleted");
		// Index 0 is always open, and index l opens once levelCompleted reaches l, so a value of 3
		// unlocks the first four cells; a missing key reads as 0.
		return ((l==0)  ||   (l<=levelcompleted));
	}
	
	void loadLevel(int l)
	{
		GameManager.Level = l;


			AutoFade.LoadLevel("planet2",1,1,Color.white);
		

	}
	
}
