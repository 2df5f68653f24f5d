/*
 * Drives the game's screens and flow. Awake restores sound and help flags from PlayerPrefs. Start
 * freezes time, finds every UI object by name and hides the in-game HUD. The handlers wired in
 * OnEnable then move between start, help, play, pause and end screens by toggling objects, moving
 * sprites and setting Time.timeScale. Two coroutines spawn enemies during play, and Update shows
 * the end screen and stops spawning once the static life reaches 0, which EnemyCreat and EnemyMove
 * also read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameControll : MonoBehaviour {
	/// <summary>
	/// Static, so every script reads the same value: EnemyCreat and EnemyMove stop spawning or
	/// destroy themselves when it is 0, and Restartbutton sets it back to 3.
	/// </summary>
	public static int life = 3;       				//角色生命
	//UI组件，主要功能有暂停按钮、音效按钮、重新开始按钮、开始界面按钮以及帮助按钮等。
	//对应的四个sprite对象，其中继续按钮、返回按钮和黑框没有使用item组件，仅仅只是变换sprite对象的位置
	public tk2dUIItem Soundbutton;
	/// <summary>
	/// These public fields are reassigned in Start through GameObject.Find, so scene objects must
	/// carry the exact names looked up there; a missing name makes Find return null and the
	/// GetComponent call throw.
	/// </summary>
	public tk2dUIItem soundoffbutton;
	public tk2dUIItem pausebutton;
	public tk2dUIItem continuebutton;
	public tk2dUIItem Helpbutton;
	public tk2dUIItem fanhuibutton;

	public tk2dUIItem fankuibutton;
	public tk2dUIItem sharebutton;

	//背景音乐，代码动态控制音乐声音大小
	public AudioSource bgm;

	//UI界面
	public tk2dSprite EndBG;			//结束界面背景黑幕
	private Vector3 EndPos;

	private Vector3 ReSpos;				//记录EndBG结束界面在游戏中的位置，可以理解为脱离摄像机可视范围的坐标

	public tk2dUIItem ReStart;			//重新开始按钮
	public tk2dUIItem Startbutton;		//开始游戏按钮
	public tk2dSprite Startbg;			//开始游戏界面
	public tk2dSprite player;			
	public tk2dSprite helpbg;
	
	/// <summary>
	/// Duration in seconds of each half of the start transition: a fade to cover, then a fade back,
	/// so the whole switch takes twice this value.
	/// </summary>
	public float itime;
	public tk2dSlicedSprite soundpicture;

	void Awake(){
		// The stored int becomes the global volume directly: 0 mutes and 1 is full. A missing key
		// reads as 0, so a first launch starts muted. lis is 2 when muted and 1 when audible; any
		// other stored value leaves lis at its default.
		AudioListener.volume = PlayerPrefs.GetInt("13797_stat");
		Debug.Log(PlayerPrefs.GetInt("13797_stat"));
		Debug.Log(AudioListener.volume);
		if (AudioListener.volume==0){
			lis=2;
		}else if (AudioListener.volume==1){
			lis=1;
		}

		// A stored 1 sets ishelp to 1; any other value leaves ishelp at its field default.
		ishelp2 = PlayerPrefs.GetInt("13797_help");
		Debug.Log(ishelp2);
		if(ishelp2 == 1)   {
			ishelp = 1;
		}   
		Debug.Log(ishelp);
	}
	
	public tk2dSprite Startbg2;
	public tk2dSprite Startbg3;
	/// <summary>
	/// Startbg2 begins fully visible and Startbg3 begins transparent, so the crossfade in Update
	/// starts by fading Startbg2 out.
	/// </summary>
	private float AlphaValue1 = 1.0f;
	private float AlphaValue2;
	private float time;
	private bool state;
	private bool zengjia1;
	private bool zengjia2;
	private bool jiangdi1 = true;
	private bool jiangdi2 = true;
	
	#region start
	void Start () {
		// With timeScale 0, WaitForSeconds never finishes, so the spawn coroutines started below
		// sit idle until a handler sets timeScale to 1. Every iTween call passes ignoretimescale
		// so the UI still animates.
		Time.timeScale=0;
		// Must run before any CameraFadeTo call, such as the one in zhuanchuang, which relies on
		// the fade layer added here.
		iTween.CameraFadeAdd(); //注册ItweenCameraFill组件
		
		help2 = GameObject.Find("Help2").GetComponent<tk2dSprite>();
		butishi = GameObject.Find("butishi").GetComponent<tk2dUIItem>();
		helpbutton2 = GameObject.Find("Helpbutton2").GetComponent<tk2dUIItem>();
		jixu2 = GameObject.Find("jixu2").GetComponent<tk2dUIItem>();
		ispause=true;
		butishipic=GameObject.Find("butishipic").GetComponent<tk2dSlicedSprite>();
		Startbg2 = GameObject.Find("Startbg2").GetComponent<tk2dSprite>();
		Startbg3 = GameObject.Find("Startbg3").GetComponent<tk2dSprite>();
		
		fankuibutton = GameObject.Find("fankui").GetComponent<tk2dUIItem>();
		sharebutton = GameObject.Find("Share").GetComponent<tk2dUIItem>();
		
		Soundbutton = GameObject.Find("Soundon").GetComponent<tk2dUIItem>();
		soundoffbutton = GameObject.Find("SoundOff").GetComponent<tk2dUIItem>();
		pausebutton = GameObject.Find("pause").GetComponent<tk2dUIItem>();
		continuebutton = GameObject.Find ("Continuebutton").GetComponent<tk2dUIItem>();
		ReStart = GameObject.Find("ReStart").GetComponent<tk2dUIItem>();
		Helpbutton = GameObject.Find("Helpbutton").GetComponent<tk2dUIItem>();
		fanhuibutton = GameObject.Find("fanhui").GetComponent<tk2dUIItem>();
		
		// The sound icon is taken from the first child of the Soundon object, so that hierarchy
		// order matters.
		soundpicture=Soundbutton.transform.GetChild(0).gameObject.GetComponent<tk2dSlicedSprite>();
		
		EndBG = GameObject.Find ("EndBG").GetComponent<tk2dSprite>();
		Startbutton = GameObject.Find ("Startbutton").GetComponent<tk2dUIItem>();
		Startbg = GameObject.Find ("Startbg").GetComponent<tk2dSprite>();
		player= GameObject.Find("player").GetComponent<tk2dSprite>();
		helpbg= GameObject.Find("HelpBG").GetComponent<tk2dSprite>();		
		EndPos = new Vector3(0, 0, -4.0f);					//摄像机可见坐标
		// Off-camera parking spot, used to hide the help background and the start background.
		ReSpos = new Vector3(14, 8, -2.0f);					//在摄像机可视范围之外的坐标
		
		guaiwu();
		
		continuebutton.gameObject.SetActive(false);
		fanhuibutton.gameObject.SetActive(false);
		
		fankuibutton.gameObject.SetActive(false);
		sharebutton.gameObject.SetActive(false);
		
		
		jumpbutton = GameObject.Find("jumpbutton").GetComponent<tk2dUIItem>();
		chuizibutton = GameObject.Find("chuizibutton").GetComponent<tk2dUIItem>();
		feidaobutton = GameObject.Find("feidaobutton").GetComponent<tk2dUIItem>();
		futoubutton = GameObject.Find("futouobutton").GetComponent<tk2dUIItem>();
		shizijiabutton = GameObject.Find("shizijiabutton").GetComponent<tk2dUIItem>();
		lifes=GameObject.Find("life").GetComponent<tk2dSprite>();
		feidao=GameObject.Find("feidao").GetComponent<tk2dSprite>();
		chuizi=GameObject.Find("chuizi").GetComponent<tk2dSprite>();
		futou=GameObject.Find("futou").GetComponent<tk2dSprite>();
		shizijia=GameObject.Find("shizijia").GetComponent<tk2dSprite>();
		socres=GameObject.Find("scoretitle").GetComponent<tk2dSprite>();
		
		// Picks the sound button that matches the restored volume, but both are hidden again
		// below; the matching one reappears when play starts.
		if (AudioListener.volume==0){
			lis=2;
			Soundbutton.gameObject.SetActive(false);		
		}else{
			lis=1;
			soundoffbutton.gameObject.SetActive(false);		
		}
		
		jumpbutton.gameObject.SetActive(false);
		chuizibutton.gameObject.SetActive(false);
		feidaobutton.gameObject.SetActive(false);
		futoubutton.gameObject.SetActive(false);
		shizijiabutton.gameObject.SetActive(false);
		lifes.gameObject.SetActive(false);
		feidao.gameObject.SetActive(false);
		chuizi.gameObject.SetActive(false);
		shizijia.gameObject.SetActive(false);
		futou.gameObject.SetActive(false);
		pausebutton.gameObject.SetActive(false);
		Soundbutton.gameObject.SetActive(false);
		soundoffbutton.gameObject.SetActive(false);
		socres.gameObject.SetActive(false);
		zanting=false;
		
		// A missing key reads as 0, so xianshi is true and the help overlay is shown before the
		// first round. The tick picture is white for 0 and black for 1.
		tishi=PlayerPrefs.GetInt("13797_tishi");
		if (tishi==0){
			xianshi=true;
			butishipic.color = new Color(255,255,255,255);
		}
		if (tishi==1){
			xianshi=false;
			butishipic.color = new Color(0,0,0,255);
		}
	}
	
	#endregion
	
	// Update is called once per frame
	void Update () {
		// On Android the Escape key, checked on release, quits at once on any screen.
		if(Application.platform == RuntimePlatform.Android)      
			if(Input.GetKeyUp(KeyCode.Escape))
			{   Application.Quit();  }
		// While life stays 0, both blocks run every frame: spawning stays stopped, and the end
		// screen is moved to the visible spot (0, 0, -4), ignoring time scale.
		if (life==0){
			StopAllCoroutines();
			ismove=false;
		}
		if (life==0){
			iTween.MoveTo(EndBG.gameObject, iTween.Hash("x",0, "y",0,"z",-4,"time",0.5,"ignoretimescale",true));
			fankuibutton.gameObject.SetActive(true);
			sharebutton.gameObject.SetActive(true);
		}
		
		time += 0.02f;
		if(time >= 0.02f)
		{
			state = true;
			time = 0;
		}
		// A four-phase crossfade in which one flag is active at a time: Startbg2 fades out,
		// Startbg3 fades in, Startbg3 fades out, Startbg2 fades in, then the cycle repeats. Each
		// phase steps alpha by 0.015 per frame. For example, 1.0 reaches -0.005 after 67 frames.
		// Because no deltaTime is used, the fade runs per frame even while timeScale is 0.
		if (jiangdi1 && AlphaValue1 >= 0.0f)
		{
			AlphaValue1 -= 0.015f;
			Startbg2.color = new Color(255,255,255,AlphaValue1);
			zengjia1 = false;
			jiangdi2 = false;
			zengjia2 = false;
			if(AlphaValue1 <= 0.0f)
			{
				zengjia2 = true;
				jiangdi1 = false;
			}
		}
		if (zengjia2)
		{
			AlphaValue2 += 0.015f;
			Startbg3.color = new Color(255,255,255,AlphaValue2);
			jiangdi2 = false;
			zengjia1 = false;
			jiangdi1 = false;
			if(AlphaValue2 >= 1.0f)
			{
				zengjia2 = false;
				jiangdi2 = true;
			}
		}
		if (jiangdi2)
		{
			AlphaValue2 -= 0.015f;
			Startbg3.color = new Color(255,255,255,AlphaValue2);
			zengjia1 = false;
			jiangdi1 = false;
			zengjia2 = false;
			if(AlphaValue2 <= 0.0f)
			{
				zengjia1 = true;
				jiangdi2 = false;
			}
		}
		if (zengjia1)
		{
			AlphaValue1 += 0.015f;
			Startbg2.color = new Color(255,255,255,AlphaValue1);
			jiangdi1 = false;
			zengjia2 = false;
			jiangdi2 = false;
			if(AlphaValue1 >= 1.0f)
			{
				zengjia1 = false;
				jiangdi1 = true;
			}
		}
	}
	/// <summary>
	/// Unity calls OnEnable before Start, so on the first enable these handlers are added to
	/// whatever objects the inspector assigned, not the ones Start looks up.
	/// </summary>
	void OnEnable()
	{
		pausebutton.OnClick +=pause;
		continuebutton.OnClick +=continuebu;
		
		Soundbutton.OnClick += soundcontrol;
		soundoffbutton.OnClick += soundoff;
		ReStart.OnClick +=Restartbutton;
		
		Startbutton.OnClick +=zhuanchuang;
		
		Helpbutton.OnClick += helpcontrol;
		fanhuibutton.OnClick +=fanhuicontrol;
		
		fankuibutton.OnClick +=fankuiB;
		sharebutton.OnClick +=shareB;
		
		butishi.OnClick +=butishiB;
		jixu2.OnClick +=jixu2B;
	}
	/// <summary>
	/// Removes exactly the handlers added in OnEnable, so disabling and re-enabling does not
	/// register them twice.
	/// </summary>
	void OnDisable()
	{
		pausebutton.OnClick -=pause;
		continuebutton.OnClick -=continuebu;
		
		Soundbutton.OnClick -= soundcontrol;
		soundoffbutton.OnClick -= soundoff;
		ReStart.OnClick -=Restartbutton;
		
		Startbutton.OnClick -=zhuanchuang;
		
		Helpbutton.OnClick -= helpcontrol;
		fanhuibutton.OnClick -=fanhuicontrol;
		
		fankuibutton.OnClick -=fankuiB;
		sharebutton.OnClick -=shareB;
		
		butishi.OnClick -=butishiB;
		jixu2.OnClick -=jixu2B;
	}
	public tk2dSprite help2;
	public tk2dUIItem butishi;
	public tk2dUIItem helpbutton2;
	public tk2dUIItem jixu2;
	public int ishelp2;
	/// <summary>
	/// Static flags shared with other scripts. ispause is true from Start until play begins and
	/// again while paused; ismove is true during play and false once life is 0.
	/// </summary>
	public static bool ismove;
	public static bool ispause;
	public int ishelp=1;

	public tk2dUIItem jumpbutton;
	public tk2dUIItem feidaobutton;
	public tk2dUIItem chuizibutton;
	public tk2dUIItem futoubutton;
	public tk2dUIItem shizijiabutton;
	public tk2dSprite lifes;
	public tk2dSprite feidao;
	public tk2dSprite futou;
	public tk2dSprite chuizi;
	public tk2dSprite shizijia;
	public tk2dSprite socres;

	/// <summary>
	/// Flips the stored help-skip choice and the tick colour. It changes only tishi, not xianshi,
	/// so the new choice takes effect when Start reads the preference again.
	/// </summary>
	private void butishiB(){
		if (tishi==0){
			PlayerPrefs.SetInt("13797_tishi", 1);
			butishipic.color=new Color(0,0,0,255);
			tishi=1;
			Debug.Log(tishi);
		}else if (tishi==1){
			PlayerPrefs.SetInt("13797_tishi", 0);
			butishipic.color=new Color(255,255,255,255);
			tishi=0;
			Debug.Log(tishi);
		}
	}
	
	/// <summary>
	/// Closes the help overlay that Startbutt shows and starts play. It unfreezes time, slides
	/// help2 up out of view, shows the HUD with the sound button chosen from the current volume,
	/// and sets zanting so pause works.
	/// </summary>
	private void jixu2B(){
		Time.timeScale=1;
		iTween.MoveTo(help2.gameObject, iTween.Hash("x",0f,"y",12f,"z",-3f,"time",0.2f,"EaseType","linear","ignoretimescale",true));
		
		ismove = true;
		ispause = false;
		
		jumpbutton.gameObject.SetActive(true);
		chuizibutton.gameObject.SetActive(true);
		feidaobutton.gameObject.SetActive(true);
		futoubutton.gameObject.SetActive(true);
		shizijiabutton.gameObject.SetActive(true);
		lifes.gameObject.SetActive(true);
		feidao.gameObject.SetActive(true);
		chuizi.gameObject.SetActive(true);
		shizijia.gameObject.SetActive(true);
		futou.gameObject.SetActive(true);
		pausebutton.gameObject.SetActive(true);
		socres.gameObject.SetActive(true);
		if (AudioListener.volume==0){
			soundoffbutton.gameObject.SetActive(true);
		}
		if (AudioListener.volume==1){
			Soundbutton.gameObject.SetActive(true);
		}
		zanting=true;
	}
	
	void fankuiB(){
		EasySDK.CallFeedBack();
	}
	
	void shareB(){
		Debug.Log("share");
		EasySDK.CallShare ("百鬼夜行之时，我们一起除灵卫道！"); 
	}
	
	/// <summary>
	/// z of -5.1 brings the help background in front of the start screen; fanhuicontrol parks it
	/// back at ReSpos.
	/// </summary>
	void helpcontrol (){
		helpbg.transform.position=new Vector3(0,0,-5.1f);
		fanhuibutton.gameObject.SetActive (true);
	}
	void fanhuicontrol (){
		helpbg.transform.position=ReSpos;
		fanhuibutton.gameObject.SetActive (false);
	}
	public int lis=2;
	/// <summary>
	/// The cast stores 0 or 1, which Awake reads back as the volume on the next launch.
	/// </summary>
	void soundcontrol (){
		AudioListener.volume=0;
		soundoffbutton.transform.gameObject.SetActive (true);
		Soundbutton.transform.gameObject.SetActive (false);
		lis=1;
		PlayerPrefs.SetInt("13797_stat",(int)AudioListener.volume);
	}
	void soundoff(){
		AudioListener.volume=1;
		soundoffbutton.transform.gameObject.SetActive (false);
		Soundbutton.transform.gameObject.SetActive (true);
		lis=2;
		PlayerPrefs.SetInt("13797_stat",(int)AudioListener.volume);
	}
	public bool zanting;
	
	/// <summary>
	/// Gated by zanting, which only becomes true once play has started. It freezes time, slides
	/// help2 to the same on-screen spot Startbutt uses, and hides the HUD.
	/// </summary>
	void pause (){
		if (zanting){
			Time.timeScale=0;
			
			pausebutton.gameObject.SetActive(false);
			continuebutton.gameObject.SetActive(true);
			
			ispause=true;
			
			iTween.MoveTo(help2.gameObject, iTween.Hash("x",0.026f,"y",0.1765f,"z",-3f,"time",0.5f,"ignoretimescale",true));
			
			jumpbutton.gameObject.SetActive(false);
			chuizibutton.gameObject.SetActive(false);
			feidaobutton.gameObject.SetActive(false);
			futoubutton.gameObject.SetActive(false);
			shizijiabutton.gameObject.SetActive(false);
			lifes.gameObject.SetActive(false);
			feidao.gameObject.SetActive(false);
			chuizi.gameObject.SetActive(false);
			shizijia.gameObject.SetActive(false);
			futou.gameObject.SetActive(false);
			pausebutton.gameObject.SetActive(false);
			socres.gameObject.SetActive(false);
			soundoffbutton.gameObject.SetActive(false);
			Soundbutton.gameObject.SetActive(false);
		}
		
	}
	/// <summary>
	/// Reverses pause: restores time and the HUD, picks the sound button from the current volume,
	/// and slides help2 off-screen to (14, 12).
	/// </summary>
	void continuebu (){
		if (zanting){
			Time.timeScale=1;
			pausebutton.gameObject.SetActive(true);
			continuebutton.gameObject.SetActive(false);
			
			iTween.MoveTo(help2.gameObject, iTween.Hash("x",14f,"y",12f,"z",-3f,"time",0.5f,"ignoretimescale",true));
			ispause = false;
			
			jumpbutton.gameObject.SetActive(true);
			chuizibutton.gameObject.SetActive(true);
			feidaobutton.gameObject.SetActive(true);
			futoubutton.gameObject.SetActive(true);
			shizijiabutton.gameObject.SetActive(true);
			lifes.gameObject.SetActive(true);
			feidao.gameObject.SetActive(true);
			chuizi.gameObject.SetActive(true);
			shizijia.gameObject.SetActive(true);
			futou.gameObject.SetActive(true);
			pausebutton.gameObject.SetActive(true);
			socres.gameObject.SetActive(true);
			if (AudioListener.volume==0){
				soundoffbutton.gameObject.SetActive(true);
			}
			
			if (AudioListener.volume==1){
				Soundbutton.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Resets life, score and the four weapon counts to 1, then restarts the spawn coroutines that
	/// Update stopped. life must be nonzero before the next Update, or Update stops the new
	/// coroutines again. One Enemy3 is spawned at once because the coroutines wait 5 and 8 seconds
	/// before their first spawns.
	/// </summary>
	void Restartbutton (){
		
		iTween.MoveTo (EndBG.gameObject, iTween.Hash("x",0,"y",12,"z",-4,"time",0.5,"ignoretimescale",true));         //结束界面由可见坐标到不可见坐标
		life =3;                                    //记录角色的血量
		Score.gamescore = 0;
		
		PlayCollider.feidaonumber = 1;
		PlayCollider.shizijianumber = 1;
		PlayCollider.futounumber = 1;
		PlayCollider.chuizinumber = 1;
		
		fankuibutton.gameObject.SetActive(false);
		sharebutton.gameObject.SetActive(false);
		guaiwu();
		GameObject obj3 = Resources.Load("Enemy3") as GameObject;		//怪物资源的加载和生成
		Instantiate(obj3, obj3.transform.position,Quaternion.identity);
		ismove = true;
		player.transform.position = new Vector3(-2.11f,-2.9f,-2);      //角色位置复原
	}
	//第二次点击开始界面中的按钮，游戏开始。
	#region zhuanchuang
	void zhuanchuang(){
		Startbutton.gameObject.SetActive (false);
		fanhuibutton.gameObject.SetActive(false);
		Helpbutton.gameObject.SetActive (false);
		// Once the camera is fully covered, iTween calls Startbutt by its string name on this
		// object, so renaming that method breaks the transition without a compile error.
		iTween.CameraFadeTo(iTween.Hash("amount",1,"time",itime,"oncomplete","Startbutt","oncompletetarget",gameObject,"ignoretimescale",true));
		
	}
	/// <summary>
	/// Runs while the screen is covered: it parks the start background off-screen and fades back
	/// in. If xianshi is set, it shows the help overlay and leaves time frozen until jixu2B runs.
	/// Otherwise it shows the HUD and starts play at once.
	/// </summary>
	void Startbutt(){
		if (xianshi){
			
			help2.transform.position = new Vector3(0.026f,0.1765f,-4);
			iTween.CameraFadeTo(iTween.Hash("amount",0,"time",itime,"ignoretimescale",true));
			Startbg.transform.position = ReSpos;
		}
		if (!xianshi){
			iTween.CameraFadeTo(iTween.Hash("amount",0,"time",itime,"ignoretimescale",true));
			Startbg.transform.position = ReSpos;
			
			jumpbutton.gameObject.SetActive(true);
			chuizibutton.gameObject.SetActive(true);
			feidaobutton.gameObject.SetActive(true);
			futoubutton.gameObject.SetActive(true);
			shizijiabutton.gameObject.SetActive(true);
			lifes.gameObject.SetActive(true);
			feidao.gameObject.SetActive(true);
			chuizi.gameObject.SetActive(true);
			shizijia.gameObject.SetActive(true);
			futou.gameObject.SetActive(true);
			pausebutton.gameObject.SetActive(true);
			socres.gameObject.SetActive(true);
			// Uses the same mapping as Awake and Start: lis 2 means muted, so the sound-off button
			// is shown.
			if (lis==2){
				soundoffbutton.gameObject.SetActive(true);
			}
			
			if (lis==1){
				Soundbutton.gameObject.SetActive(true);
			}
			Time.timeScale=1;
			ismove = true;
			ispause = false;
			zanting=true;
		}
	}
	#endregion	
	
	public bool xianshi;
	public tk2dSlicedSprite butishipic;
	public int tishi;
	//协同函数 
	#region guaiwu
	IEnumerator enemycreat(){
		while(true)
		{
			// Counted in scaled time, so pausing also pauses the spawn timer.
			yield return new WaitForSeconds(5.0f);
			randomcreat();                           //随机生成怪物
		}
	}

	/// <summary>
	/// Wolf or Soul every 8 seconds while score is at most 100, then every 4 seconds. The score is
	/// checked once before each spawn's wait.
	/// </summary>
	IEnumerator guaiwucreat(){
		while (true)
		{
			if (Score.gamescore<=100){
				yield return new WaitForSeconds(8);
			}
			else if (Score.gamescore>100){
				yield return new WaitForSeconds(4);
			}
			ranguaiwu();                             //随机生成狼和怪魂
		}
	}
	
	
	
	//动态生成怪物，随机产生
	void randomcreat() {
		// Seven equally likely values, each about 1/7. Case 6 loads Enemy8, so Enemy7 never
		// appears in this rotation.
		int enemy = Random.Range (0,7);		//随机产生0~6之间的整数
		switch(enemy)
		{
		case 0:
			GameObject obj1 = Resources.Load("Enemy1") as GameObject; 
			Instantiate(obj1, obj1.transform.position,Quaternion.identity);
			break;
		case 1:
			GameObject obj2 = Resources.Load("Enemy2") as GameObject;
			Instantiate(obj2, obj2.transform.position,Quaternion.identity);
			break;			
		case 2:
			GameObject obj3 = Resources.Load("Enemy3") as GameObject;
			Instantiate(obj3, obj3.transform.position,Quaternion.identity);
			break;	
		case 3:
			GameObject obj4 = Resources.Load("Enemy4") as GameObject;
			Instantiate(obj4, obj4.transform.position,Quaternion.identity);
			break;
		case 4:
			GameObject obj5 = Resources.Load("Enemy5") as GameObject;
			Instantiate(obj5, obj5.transform.position,Quaternion.identity);
			break;
		case 5:
			GameObject obj6 = Resources.Load("Enemy6") as GameObject;
			Instantiate(obj6, obj6.transform.position,Quaternion.identity);
			break;	
		case 6:
			GameObject obj8 = Resources.Load("Enemy8") as GameObject;
			Instantiate(obj8, obj8.transform.position,Quaternion.identity);
			break;	
		}
	}
	
	void ranguaiwu() {
		// 0 gives Wolf and 1 gives Soul, each with a one-in-two chance.
		int enemy = Random.Range (0,2);		//随机产生0~1之间的整数
		switch(enemy)
		{
		case 0:
			GameObject obj1 = Resources.Load("Wolf") as GameObject; 
			Instantiate(obj1, obj1.transform.position,Quaternion.identity);
			break;
		case 1:
			GameObject obj7 = Resources.Load("Soul") as GameObject;
			Instantiate(obj7, obj7.transform.position,Quaternion.identity);
			break;						
		}
		Debug.Log("guaiwu");
	}
	//动态怪物生成，调用协同函数
	public void guaiwu(){
		StartCoroutine(enemycreat());
		StartCoroutine(guaiwucreat());
	}
	#endregion
}
