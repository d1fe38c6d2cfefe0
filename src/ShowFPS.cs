using UnityEngine;

public class ShowFPS : MonoBehaviour {
	
	public int TargetFrameRate = 60;//遊戲畫面刷新律 60FPS
	public float updateInterval = 1.0f;//Interval Second
	public bool showFPS = true;//演示FPS
	public bool CalAveFPS = true;//計算平均FPS
	private float StartTime;
	private float lastInterval;//紀錄Update結束的時間
	private int frames;//紀錄累計的禎數
	private float Totalframes;//紀錄累計的FPS用來平均
	private float FPS;
	private float AveFPS;

	void Awake(){
		// Set in Awake so the cap applies before any Start runs.
		Application.targetFrameRate = TargetFrameRate;
		//設定禎數
	}
	
	// Use this for initialization
	void Start () {
		StartTime  = Time.realtimeSinceStartup;//遊戲真實時間(不受Slow Motion影響)
		lastInterval = Time.realtimeSinceStartup;//遊戲真實時間(不受Slow Motion影響)
		frames = 0;
	}
	void OnGUI()
	{
		if (showFPS)
		{
			GUI.Label(new Rect(Screen.width - 150, 5, 200, 40), "fps:" + FPS.ToString("00.0"));
			if (CalAveFPS){
				GUI.Label(new Rect(Screen.width - 150,35, 200, 40), "Avefps:" + AveFPS.ToString("00.0"));
			}
		}
	}

	
  // Update is called once per frame
	void Update () {
		++frames;
		// Uses real time so slow motion or a zero timeScale does not skew the count.
		if (Time.realtimeSinceStartup > lastInterval + updateInterval)
		{
			//▼計算開啟遊戲後的平均禎數
			if (CalAveFPS){
				// Adds raw frame counts, so AveFPS is total frames over seconds since Start, e.g.
				// 1200 frames in 20 s gives 60.
				Totalframes += frames;
				AveFPS = Totalframes / (Time.realtimeSinceStartup - StartTime);
			}
			//▲計算開啟遊戲後的平均禎數
			
			FPS = Mathf.Clamp(frames / (Time.realtimeSinceStartup - lastInterval),5,80);//設定最低最高FPS
			frames = 0;//fps歸零
			lastInterval = Time.realtimeSinceStartup;
		}

	}



}
