/*
 * Keeps a loading overlay alive across scene loads, shows a progress slider while a scene loads in
 * the background, then waits for a press before playing that scene's music and clearing the
 * overlay. Other code drives it through public flags that Update polls each frame: restart_B
 * starts LoadNewScene, which sets gotothegame_topress when done, and Goingtothegame turns that
 * into gotothegame. readytogo then raises call_B_moveout and, for MainScene, sets buildings, enemy
 * counts, monster HP and skill limits from LV. optioncheck slides the pause slider in or out and
 * turns its value into music volume.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
public class LOADING : MonoBehaviour {


	
	public bool loadScene = false;
	public bool restart_B= false;
	public int scene = 0;
	public int LV;
	

	
	public Text loadingText;
	public GameObject BG;
	public Slider Slider1;
	public GameObject slidepause;
	private AsyncOperation async;
	private GameObject tragetscene ;
	private GameObject box ;
	private GameObject[] tragetscene1;
	private GameObject[] box1;
	public bool gotothegame = false;
	public bool callFromMap = false;
	public bool gotothegame_topress = false;
	public bool option_ = false;
	
	public string sceneName;
	public AudioClip openscene;
	public AudioClip mapscene;
	public AudioClip MainScene;
	
	//UI move while goto the game
	public event Action call_B_movein; 
	public event Action call_B_moveout;
	
	void Start () {
			// Bar is half the screen wide and 1% of it tall, e.g. 1920x1080 gives 960x10.8.
			Slider1.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width*0.5f , Screen.height*0.01f); //UI Bar size x 
			if(GameObject.FindGameObjectsWithTag("loading")!= null)
				{
				tragetscene1 = GameObject.FindGameObjectsWithTag("loading");
				}
		
			// DontDestroyOnLoad is called only when at most one object carries the "loading" tag;
			// otherwise this object stays tied to its scene.
			if(tragetscene1.Length >1)
				{
				}else{
					DontDestroyOnLoad(gameObject);
				}
			
			// LoadNewScene loads whatever sceneName holds, so other code must set it before
			// raising restart_B.
			sceneName = "MAP";
	}
	
	/// <summary>
	/// Tweens the menu buttons to (5000,5000) over one second with whole-unit snapping, disables
	/// QUIT_button, closes the options and raises call_B_movein.
	/// </summary>
	public void MAP(){
		if(GameObject.Find("start")&& GameObject.Find("OPTION")&& GameObject.Find("QUIT")){
			GameObject.Find("start").GetComponent<Transform>().DOMove(new Vector3 (5000 , 5000, 0),1, true);
			GameObject.Find("OPTION").GetComponent<Transform>().DOMove(new Vector3 (5000 , 5000, 0),1, true);
			GameObject.Find("QUIT").GetComponent<Transform>().DOMove(new Vector3 (5000 , 5000, 0),1, true);
			GameObject.Find("Cradit_").GetComponent<Transform>().DOMove(new Vector3 (5000 , 5000, 0),1, true);
			GameObject.Find("QUIT").GetComponent<QUIT_button>().enabled = false ;
		}
		option_ = false ;
		// PLay Buildeing Move in animation 
			if(call_B_movein!=null)call_B_movein();//open main buliding others 


	}

	// Update is called once per frame
	void Update () {
		// One-shot flag: cleared right after MAP runs so the tweens start once.
		if(callFromMap){
			MAP ();
			callFromMap = false;
			
		}
		
		if(restart_B){
			// loadScene keeps the coroutine from starting again on later frames; LoadNewScene
			// clears it and restart_B when loading completes.
			if(!loadScene){
			loadScene = true;
			loadingText.text = "Loading...";
			Slider1.GetComponent<RectTransform>().position = new Vector2(0, Screen.height*0.5f);
			StartCoroutine(LoadNewScene());
			
			// Background becomes a square on the longer side, e.g. 1920x1080 gives 1920x1920, so
			// it covers the screen.
			if(Screen.width> Screen.height){
				BG.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width , Screen.width); // BG x+y
			}else{
				BG.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height , Screen.height); // BG x+y
			}
			
			
			
			BG.GetComponent<RectTransform>().DOScale(new Vector3(1,1,1),1); // UI animation Backgroud
			
			gotothegame = false ;
			}
			
			
			// While loading, the text alpha ping-pongs between 0 and 1 with a two-second cycle and
			// the bar stays centred.
			if(loadScene && async != null)
			{
				loadingText.color = new Color(loadingText.GetComponent<Text>().color.r,loadingText.GetComponent<Text>().color.g, loadingText.GetComponent<Text>().color.b, Mathf.PingPong(Time.time, 1));
				Slider1.GetComponent<RectTransform>().position = new Vector2(Screen.width - Screen.width*0.5f, Screen.height*0.5f);
			}
		
			}
			
		
		readytogo();// goto the game
		
		optioncheck();
		
		
		}
	
	/// <summary>
	/// The teardown, which also clears gotothegame, runs only when call_B_moveout has handlers;
	/// without them gotothegame stays true and the MainScene setup below repeats every frame.
	/// </summary>
	void readytogo(){
			if(gotothegame){
				
			if(call_B_moveout!=null) {call_B_moveout();//game plan start
					
						
						
						//Draw UI	
					BG.GetComponent<RectTransform>().DOScale(new Vector3(0,0,0),1); // UI animation Backgroud
					// Size zero leaves the background with nothing to draw, whatever the scale
					// tween does.
					BG.GetComponent<RectTransform>().sizeDelta = new Vector2(0 , 0);
					BG.GetComponent<RectTransform>().DOScale(new Vector3(1,1,1),1); // UI animation Backgroud
					Slider1.transform.position = new Vector3(Screen.width*2,Screen.height*2,0);
					loadingText.text = string.Empty;
					gotothegame = false;
			}
			
			
// Open	all object	
			if(sceneName == "MainScene")
				{
					// Buildings are pruned only when all three landmark objects are present. LV 5
					// keeps building5new, 3 keeps japanese B, 1 and 2 keep simple building_b, and
					// any other value keeps building2towers.
					if(GameObject.Find("building5new")&& GameObject.Find("building2towers")&& GameObject.Find("japanese B")){
						if(LV==5)
						{
							Destroy(GameObject.Find("building2towers"));
							Destroy(GameObject.Find("simple building_b"));
							Destroy(GameObject.Find("japanese B"));
						}else if(LV==3){
							Destroy(GameObject.Find("building2towers"));
							Destroy(GameObject.Find("simple building_b"));
							Destroy(GameObject.Find("building5new"));
						}
						else if(LV==2)
						{
							Destroy(GameObject.Find("building2towers"));
							Destroy(GameObject.Find("japanese B"));
							Destroy(GameObject.Find("building5new"));
						}else if(LV==1)
						{
							Destroy(GameObject.Find("simple buildings (1)"));
							Destroy(GameObject.Find("simple buildings (2)"));
							Destroy(GameObject.Find("japanese B"));
							Destroy(GameObject.Find("building5new"));
							Destroy(GameObject.Find("building2towers"));
						}else
						{
							Destroy(GameObject.Find("simple building_b"));
							Destroy(GameObject.Find("japanese B"));
							Destroy(GameObject.Find("building5new"));
						}
					}
					
							if(GameObject.Find("gamemaneger")){
								GameObject.Find("gamemaneger").GetComponent<enemies_clone>().enabled = true ;
								// Clone limit: LV 1 gives 5, 2 gives 3, 3 gives 4, anything else
								// 6.
								if(LV==1){GameObject.Find("gamemaneger").GetComponent<enemies_clone>().Limitclone = 5;}
								else if(LV==2) {GameObject.Find("gamemaneger").GetComponent<enemies_clone>().Limitclone = 3;}
								else if(LV==3) {GameObject.Find("gamemaneger").GetComponent<enemies_clone>().Limitclone = 4;}
								else {GameObject.Find("gamemaneger").GetComponent<enemies_clone>().Limitclone = 6;}
								
								
							// Enemy total is 150 up to LV 3, then 50*LV, e.g. LV 5 gives 250.
							if(LV<=2){GameObject.Find("gamemaneger").GetComponent<enemies_clone>().amount_OF_Enemy = 150;}
							else if(LV==3){GameObject.Find("gamemaneger").GetComponent<enemies_clone>().amount_OF_Enemy = 150;}
							else if(LV>=4){GameObject.Find("gamemaneger").GetComponent<enemies_clone>().amount_OF_Enemy = 50*LV;}
							}
							if(GameObject.Find("Canvas_0")){
								GameObject.Find("Canvas_0").GetComponent<managingUI>().enabled = true ;
							}
							
							if(GameObject.Find("monster_W2_0")){
								// LV 1 gives HP 10, 2 gives 30, 3 gives 40. The LV<=4 branch also
								// catches LV 0 or below, giving 30*LV in green; LV 4 gives 120.
								// Above 4 it is 30*LV in red, e.g. LV 6 gives 180.
								if(LV==1){GameObject.Find("monster_W2_0").GetComponent<enemies>().HP = 10f;}
								else if (LV==2){GameObject.Find("monster_W2_0").GetComponent<enemies>().HP = 30f;GameObject.Find("monster_W2_0").GetComponent<SpriteRenderer>().color = Color.yellow;}
								else if (LV==3){GameObject.Find("monster_W2_0").GetComponent<enemies>().HP = 40f;GameObject.Find("monster_W2_0").GetComponent<SpriteRenderer>().color = Color.blue;}
								else if (LV<=4){GameObject.Find("monster_W2_0").GetComponent<enemies>().HP = 30*LV; GameObject.Find("monster_W2_0").GetComponent<SpriteRenderer>().color = Color.green;}
								else {GameObject.Find("monster_W2_0").GetComponent<enemies>().HP = 30*LV; GameObject.Find("monster_W2_0").GetComponent<SpriteRenderer>().color = Color.red;}
							}
							if(GameObject.Find("Skillset")){
								// Supporter limit: below 3 gives 0, 3 gives 3, 4 gives 5, 5 and up
								// give 9.
								if(LV<3) GameObject.Find("Skillset").GetComponent<Skill>().limitCsuportter = 0;
								else if(LV==3) GameObject.Find("Skillset").GetComponent<Skill>().limitCsuportter = 3;
								else if(LV==4) GameObject.Find("Skillset").GetComponent<Skill>().limitCsuportter = 5;
								else GameObject.Find("Skillset").GetComponent<Skill>().limitCsuportter = 9;
							}
	// Open	all object		
			}
		}
		
		
	}
	
	//This is Slider loading
		IEnumerator LoadNewScene() {
 
 
			// Activation is held back, so progress stops at 0.9; dividing by 0.9 fills the bar,
			// e.g. 0.45 shows 0.5.
			async = Application.LoadLevelAsync(sceneName);

			async.allowSceneActivation = false;
			
				while (!async.isDone)
				{
				float progress = Mathf.Clamp01(async.progress / 0.9f); 
								Slider1.value = progress;
                                // Once loading reaches 0.9, the scene is allowed to activate,
                                // which lets isDone become true.
                                if(async.progress >= 0.9f)
                                {
                                    async.allowSceneActivation = true;
                                }
				// Polling every two seconds makes the bar jump in steps and adds at least one wait
				// after activation.
				yield return new WaitForSeconds(2); }
		

				// Resets the load flags so a later restart_B can load again, and arms
				// Goingtothegame.
				if (async.isDone) {
				
				Slider1.value = 1;
				
				loadingText.text = "TOUCH SCREEN FOR PLAY";
				loadingText.color = Color.white ;
				loadScene = false;
				restart_B = false;
				gotothegame_topress = true;
			
				
				}
	}

	public void Goingtothegame(){
			
		
		// Presses before a load finishes are ignored. An unknown sceneName keeps the current clip
		// but still starts the transition.
		if(gotothegame_topress){
			if(sceneName == "MAP"){
                    GetComponent<AudioSource>().clip = mapscene; //in map
					GetComponent<AudioSource>().Play();
                }else if(sceneName == "openscene"){
					GetComponent<AudioSource>().clip = openscene;
					GetComponent<AudioSource>().Play();
				}else if(sceneName == "MainScene"){
					GetComponent<AudioSource>().clip = MainScene;
					GetComponent<AudioSource>().Play();
				}
			
			gotothegame = true ; //Start anination
			// Inside this branch the flag is always true, so this clears it and limits each load
			// to one press.
			gotothegame_topress = !gotothegame_topress ;
					}
	}
	
	public void Quitgame(){
		Application.Quit();//QUIT
	}
	

	
	
	
	//Check pause is true or false
	void optioncheck(){
		if(slidepause != null)
		{
			if(option_){	
						// The panel moves only while no Canvas_0 exists.
						if(!GameObject.Find("Canvas_0")){	
							slidepause.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width*0.2f, Screen.height*0.1f);
							slidepause.GetComponent<Transform>().DOMove(new Vector3 (Screen.width*0.7f , Screen.height*0.2f, 0),1, true);
						}
			}else{	
				if(!GameObject.Find("Canvas_0"))slidepause.GetComponent<Transform>().DOMove(new Vector3 (Screen.width*5 , Screen.height*0.5f, 0),1, true);
			}
			
			// Volume is the slider value minus 0.2, so a slider value of 1 gives 0.8.
			GetComponent<AudioSource>().volume = slidepause.GetComponent<Slider>().value-0.2f ; //edit sound 
		}
	}
	
	public void option(){
		option_ = !option_ ;
		// Mirrors the option state into QUIT_button; a QUIT object must exist.
		GameObject.Find("QUIT").GetComponent<QUIT_button>().option = option_ ;
	}
}
