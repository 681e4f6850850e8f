using UnityEngine;
using System.Collections;
#pragma warning disable 0618
public class gamelogic_engine : MonoBehaviour {
		public static int full_ads_counter = 0;
		public static int show_fulladscounter = 0;
		public static GUISkin ads_skin;
		public static string AppID;
		
		public static bool isShare = false;
		
		public static bool is_menu = false;
		public static bool is_menu_close = false;
		
		public static int _CheckSound = 0;
		private bool is_login = false;
		
		private int swipeCounter = 0;
		
		public static int fullAds_counter = 0;
		public static bool is_active_menu = true;
		public static bool is_show_prompt = false;
		
		public Texture txt_bg;
		public Texture txt_back;
		public Texture txt_exit;
		public Texture _txt_rateus;
		public Texture txt_exit_text;
		public Texture more_games;
		public Texture download_games;
		public Texture games;
		
		public Texture game_bg;
		
		public static int is_show_sticky = 0;
		
		private bool is_alternate_ads = false;
		private string _interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		private float _size = 15.0f;

		void Awake() 
		{
			#if UNITY_ANDROID
				DontDestroyOnLoad(this);
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
						activity.Call("hideAds", true);
					}
				}
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
						activity.Call("IntializeIntertital");
					}
				}
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
	                                activity.Call("setBuildForGplay","1");
					}
				}

				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
	                    activity.Call("intailizeGPlusButton",0,10,20);
					}
				}

				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
	                    activity.Call("intailizeGPlusText","#FEFBF6","Recommend us",9);
					}
				}

				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
	                                activity.Call("hideplusOneButton",true);
					}
				}
                StartCoroutine("wait_ads_counter");
				Application.LoadLevel("Scene_Splash");
			#endif
		}
		
		IEnumerator Hide()
		{		
				yield return new WaitForSeconds(1.0f);
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
						activity.Call("hideSplashView");
					}
				}	
		}
		void Start ()
		{
			   StartCoroutine("Hide");
				ads_skin = Resources.Load("New GUISkin") as GUISkin;
				AppID = "YOUR_APP_ID";
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
						activity.Call("set_AppId", AppID);
					}
				}
				
				
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
						is_login = activity.Call<bool>("isLogin");
					}
				}
			if(is_login == false)
			{
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
						activity.Call("onSignInButtonClicked");
					}
				}
			}
			
		}		
		
		void SwipeTexture()
		{
			if(is_show_prompt)
			{
				if(swipeCounter >= 30)
				{
					games = more_games;				
				}else if(swipeCounter < 30)
				{
					games = download_games;
				}
				
				if(swipeCounter > 50)
				{
					swipeCounter = 0;
				}
				swipeCounter++;
			}
		}
		
		void Update() 
		{
			SwipeTexture();
			
			
			if( show_fulladscounter == full_ads_counter && full_ads_counter != 0 )
			{
				show_fulladscounter = 0;
				showfullAds();
			}			
		}
		
		void OnGUI()
		{
			if(is_show_prompt )
			{
				prompt_cp();				
			}	
		}
		
		void prompt_cp()
		{
				GUI.skin = ads_skin;
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),game_bg);
				GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,50.0f / 255.0f);
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),txt_bg);
				
				GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,255.0f);
				GUI.DrawTexture(new Rect(Screen.width * 230.0f / 800.0f,Screen.height * 20.0f / 480.0f,Screen.width * txt_exit_text.width / 800.0f,Screen.height * txt_exit_text.height / 480.0f),txt_exit_text);
			
			
				GUI.DrawTexture(new Rect(Screen.width * 5.0f / 800.0f,Screen.height * 255.0f / 480.0f,Screen.width  *(txt_exit.width + _size * txt_exit.width / 100.0f) / 800.0f,Screen.width  *(txt_exit.height + _size * txt_exit.height / 100.0f) / 800.0f),txt_exit);
				if (GUI.Button (new Rect (Screen.width * 5.0f / 800.0f,Screen.height * 255.0f / 480.0f,Screen.width  *(txt_exit.width + _size * txt_exit.width / 100.0f) / 800.0f,Screen.width  *(txt_exit.height + _size * txt_exit.height / 100.0f) / 800.0f), string.Empty)) {
								is_show_prompt = false;
								is_active_menu = true;
							
							using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
							{ 
								using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
								{  
									activity.Call("exit_Activity");
								}
							}				
				}
			
			
				GUI.DrawTexture(new Rect(Screen.width * 300 / 800.0f, Screen.height * 260.0f / 480.0f,Screen.width  *(_txt_rateus.width + _size * _txt_rateus.width / 100.0f) / 800.0f,Screen.width  *(_txt_rateus.height + _size * _txt_rateus.height / 100.0f) / 800.0f),_txt_rateus);
				if (GUI.Button (new Rect (Screen.width * 300 / 800.0f, Screen.height * 260.0f / 480.0f,Screen.width  *(_txt_rateus.width + _size * _txt_rateus.width / 100.0f) / 800.0f,Screen.width  *(_txt_rateus.height + _size * _txt_rateus.height / 100.0f) / 800.0f), string.Empty)) {						
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racing" );
				}
			

				GUI.DrawTexture(new Rect(Screen.width * 640.0f / 800.0f,Screen.height * 260.0f / 480.0f,Screen.width  *(txt_back.width + _size * txt_back.width / 100.0f) / 800.0f,Screen.width  *(txt_back.height + _size * txt_back.height / 100.0f) / 800.0f),txt_back);
				if (GUI.Button (new Rect (Screen.width * 640.0f / 800.0f,Screen.height * 260.0f / 480.0f,Screen.width  *(txt_back.width + _size * txt_back.width / 100.0f) / 800.0f,Screen.width  *(txt_back.height + _size * txt_back.height / 100.0f) / 800.0f), string.Empty)) {
								is_show_prompt = false;
								is_active_menu = true;
				}	
			

				GUI.DrawTexture(new Rect(Screen.width * 290 / 800.0f,Screen.height * 360.0f / 480.0f,Screen.width  *(games.width + _size * games.width / 100.0f) / 800.0f,Screen.width  *(games.height + _size * games.height / 100.0f) / 800.0f),games);
				if (GUI.Button (new Rect (Screen.width * 290 / 800.0f,Screen.height * 360.0f / 480.0f,Screen.width  *(games.width + _size * games.width / 100.0f) / 800.0f,Screen.width  *(games.height + _size * games.height / 100.0f) / 800.0f), string.Empty)) {
							Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio");
				}
			
				GUI.skin = null;
		}
		
		IEnumerator wait_ads_counter()
		{
				yield return new WaitForSeconds(1.0f);
				using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
				{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
						full_ads_counter = activity.Call<int>("getInterval");
					}
				}
				if(full_ads_counter == 0)
				{
						StartCoroutine("wait_ads_counter");
				}
		}
		
		void showfullAds()
		{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) 
			{ 
					using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("ctx"))  
					{  
						activity.Call("loadInterstital",is_alternate_ads);
						is_alternate_ads = !is_alternate_ads;
					}
			}
		}
}
