using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main_ChallengeMenu : MonoBehaviour
{
	public enum Process
	{
		Ready,
		Standby,
		wait
	}
	
	/// <summary>
	/// MyProcess starts at Ready, the enum's default value, so Escape and every tap handler do
	/// nothing until InScene switches it to Standby after the fade-in.
	/// </summary>
	Process MyProcess;
	public AudioSource Player_BG;
	public AudioSource Player_SE;

	public Text LevelNember;
	public GameObject Money;
	public MessageBox messageBox;
	public Text ChanllengeText1;
	public Text ChanllengeText2;

	public Text ChanllengeText3;
	
	public Text ChanllengeText4;
	
	public Text ChanllengeText5;
	
	public Text ChanllengeText6;

	public GameObject ChanllengeTitileTW;
	public GameObject ChanllengeTitileCN;
	
	void Start(){
		StartCoroutine(InScene());

		// Only the day of the month is stored and compared, so any change of day number clears
		// FirstCha and gives back the free entry. This must run before LanguageSet, which reads
		// FirstCha to show a fee of 0 or 200.
		if(System.DateTime.Now.Day != PlayerPrefs.GetInt("OldChanllengeDay")){
			PlayerPrefs.SetInt("OldChanllengeDay", System.DateTime.Now.Day);
			PlayerPrefs.SetInt("FirstCha", 0);
		}

		AudioPlayerSet();
		LanguageSet();
		LevelNember.text = "" + PlayerPrefs.GetInt("LimitLevel", 0);
		Money.GetComponent<Text>().text = ""+PlayerPrefs.GetInt("Money", 0);
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(MyProcess == Process.Standby){
				TapExit();
			}
		}
	}

	/// <summary>
	/// A stored setting of 0 mutes that player. A missing key defaults to 1, so on a first run
	/// background music plays at 0.7 and sound effects at full volume.
	/// </summary>
	void AudioPlayerSet(){
		//--BG--
		if(PlayerPrefs.GetInt("setting_BG",1)==0){
			Player_BG.volume = 0;
		} else {
			Player_BG.volume = 0.7f;
		}
		//--SE--
		if(PlayerPrefs.GetInt("setting_SE",1)==0){
			Player_SE.volume = 0;
		} else {
			Player_SE.volume = 1.0f;
		}
	}

	/// <summary>
	/// Any UserLanguage other than "CN" gets the traditional-script texts. ChanllengeText5 is
	/// written only when the free entry is unused, so otherwise it keeps the text set in the scene.
	/// The fee shown matches the cost that StartChanllenge charges.
	/// </summary>
	void LanguageSet(){
		if(GameData.UserLanguage == "CN"){
			ChanllengeText1.text = "只要答对就能持续前进\n考验你英文能力的极限！";
			ChanllengeText2.text = "最高纪录";
			ChanllengeText3.text = "关";
			ChanllengeTitileCN.SetActive(true);
			ChanllengeTitileTW.SetActive(false);
			ChanllengeText4.text = "入场费";
			if(PlayerPrefs.GetInt("FirstCha") == 0){
			ChanllengeText5.text = "(每日免费一次)";
			ChanllengeText6.text = "0";
			} else {
				ChanllengeText6.text = "200";
			}
		} else {
			ChanllengeText1.text = "只要答對就能持續前進\n考驗你英文能力的極限！";
			ChanllengeText2.text = "最高紀錄";
			ChanllengeText3.text = "關";
			ChanllengeTitileTW.SetActive(true);
			ChanllengeTitileCN.SetActive(false);
			ChanllengeText4.text = "入場費";
			if(PlayerPrefs.GetInt("FirstCha") == 0){
				ChanllengeText5.text = "(每日免費一次)";
				ChanllengeText6.text = "0";
			} else {
				ChanllengeText6.text = "200";
			}
			
		}
	}

	public void StartChanllenge(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;

			//---SoundEffect---
			Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_PressStart"));

			// FirstCha 0 means today's free entry is unused. Marking it 1 and flushing it spends it
			// before the fade and the scene load.
			if(PlayerPrefs.GetInt("FirstCha") == 0){
				PlayerPrefs.SetInt("FirstCha", 1);
				GameData.GameMode = 3;
				PlayerPrefs.Save();
				StartCoroutine(ExitToGame());
			} else if(PlayerPrefs.GetInt("Money") >= 200){
				Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/spend_coin"));

				PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")-200);
				SetMoney();
				PlayerPrefs.Save();
				GameData.GameMode = 3;
				StartCoroutine(ExitToGame());

			} else {
				// With too few coins nothing is charged. A message shows and the state goes back
				// to Standby, so the player can tap again.
				Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/meowTalk"));
				
				if(GameData.UserLanguage == "CN"){
					messageBox.ShowBox_AutoClose("猫金币不足！");
				} else {
					messageBox.ShowBox_AutoClose("貓金幣不足！");
				}
				
				MyProcess = Process.Standby;
			}
		}
	}



	public void TapExit(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			StartCoroutine(ExitToMenu());
		}
	}

	public void TapToRank(){
		if(MyProcess == Process.Standby){
			MyProcess = Process.wait;
			StartCoroutine(ExitToRank());
		}
	}

	/// <summary>
	/// CameraFadeAdd creates the overlay that the later CameraFadeTo calls darken. The scene fades
	/// in from black over 0.1 seconds, and only then is input accepted.
	/// </summary>
	IEnumerator InScene(){
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1, 0.1f);
		yield return new WaitForSeconds(0.1f);
		MyProcess = Process.Standby;
	}



	IEnumerator ExitToGame(){
		MyProcess = Process.wait;
		GameData.GameMode = 3;
		iTween.CameraFadeTo(1,0.5f);
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene("Scene_Loading");
	}

	IEnumerator ExitToRank(){
		MyProcess = Process.wait;
		
		Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Go"));
		iTween.CameraFadeTo(1,0.2f);
		yield return new WaitForSeconds (0.2f);
		// ChanllengeToRank is set true on this path and reset to false by ExitToMenu.
		GameData.ChanllengeToRank = true;
		SceneManager.LoadScene("Scene_Rank");
	}

	IEnumerator ExitToMenu(){
		Player_SE.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/SE_Back"));
		GameData.ChanllengeToRank = false;
		GameData.GameMode = 1;
		iTween.CameraFadeTo(1,0.2f);
		yield return new WaitForSeconds (0.2f);
		SceneManager.LoadScene("Scene_Menu");
	}


	/// <summary>
	/// Shows the saved Money value, defaulting to 0, after toggling the object off and on.
	/// </summary>
	void SetMoney(){
		Money.SetActive(false);
		Money.SetActive(true);
		Money.GetComponent<Text>().text = ""+PlayerPrefs.GetInt("Money", 0);
	}
}
