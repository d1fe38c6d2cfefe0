using UnityEngine;

public class CountPassTime : MonoBehaviour {
	private float timer_f;
	private int timer_i;
	
	// Update is called once per frame
	void Update () {
		// Logs every frame, so the same whole second repeats many times in the console.
		timer_f=Time.time;
		timer_i = Mathf.FloorToInt(timer_f);
		Debug .Log ("►►►►►► 經過"+timer_i+"秒! ◄◄◄◄◄◄");
		
	}
}
