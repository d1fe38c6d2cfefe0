/*
 * Animates one object's position, rotation, scale and colour through the iTween library, driven by
 * four setting blocks and their enable flags. Awake caches the transform, settles the renderer
 * mode from the components present, records the original colour, position, rotation and scale, and
 * optionally snaps the object to start values. Start then launches each enabled channel at once or
 * after DelayTime; _Reset reruns that sequence on re-enable when UseOnEnable is set. Each tween
 * carries a name (Move, Rotate, Scale, Color or Shake), so the stop calls can cancel one channel
 * by name. Colour runs as a plain value tween whose per-frame updates ColorValueSet writes to the
 * component MyRendererMode selects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Tool_iTween : MonoBehaviour
{
	/// <summary>
	/// When set, each enable after the first restarts the animations through _Reset; the first
	/// enable is left to Start.
	/// </summary>
	public bool UseOnEnable;
	/// <summary>
	/// Seconds to wait before the channels start; zero or less starts them inside Start itself.
	/// </summary>
	public float DelayTime;
	/// <summary>
	/// Chooses the start value applied in Awake and _Reset. None leaves the object as it is,
	/// OriginalValue restores what Awake recorded, and iTweenForm snaps to each block's Form value.
	/// RestStartValue covers colour, scale and rotation; RestStartValue_Move covers position.
	/// </summary>
	public enum RestStart { None, OriginalValue, iTweenForm }
	public RestStart RestStartValue;
	public RestStart RestStartValue_Move;
	/// <summary>
	/// Form is a from-tween: the object jumps to Form and animates back to where it was. FormTo
	/// sets Form first and then tweens to To.
	/// </summary>
	public enum Style { Addition, To, Form, FormTo, Shake, By, SlowShake }
	/// <summary>
	/// Names the component that receives colour. CheckRendererMode corrects it to a component that
	/// is present, except CanvasGroup, which is kept as chosen and drives only alpha, and None,
	/// which makes colour writes do nothing.
	/// </summary>
	public enum RendererMode{ Sprite, Mesh, Image, Text, Text3D, None, CanvasGroup }
	public RendererMode MyRendererMode;
	//Position--------------------
	public iTweenSetDef MoveSetMode = new iTweenSetDef();
	/// <summary>
	/// MoveFlag, RotationFlag, ScaleFlag and ColorFlag gate both the launch and the start value of
	/// their channel.
	/// </summary>
	public bool MoveFlag;
	/// <summary>
	/// Centre of the slow position shake. It is captured once when the shake starts, so successive
	/// random targets do not drift away.
	/// </summary>
	Vector3 ShakeOriginaPos;
	/// <summary>
	/// Position at Awake, in local or world space according to MoveSetMode.islocal at that moment.
	/// </summary>
	Vector3 OriginalPos;
	Space MySpace=Space.Self;
	//Rotation--------------------
	public iTweenSetDef RotationSetMode = new iTweenSetDef();
	public bool RotationFlag;
	Vector3 ShakeOriginaRotate;
	Vector3 OriginalRotate;
	//Scale--------------------
	public iTweenSetScale ScaleSetMode = new iTweenSetScale();
	public bool ScaleFlag;
	Vector3 OriginalScale ;
	/// <summary>
	/// Counts scale oncomplete callbacks for the single ping-pong stop in Scaleoncomplete.
	/// </summary>
	int ScaleCount;
	//Color--------------------
	public iTweenSetColor ColorSetMode = new iTweenSetColor();

	public bool ColorFlag;
	Color OriginalColor;
	/// <summary>
	/// The same counter for colour, used by Coloroncomplete.
	/// </summary>
	int ColorCount;
	/// <summary>
	/// Target colour and duration of the return leg that _ColorPingPong plays after a
	/// ColorPingPongOne call.
	/// </summary>
	Color PingPongColor;
	float PingPongTime;

	Transform Mytransform;
	/// <summary>
	/// True until the first OnEnable, which Unity runs before Start; it keeps that first enable
	/// from calling _Reset on top of Start.
	/// </summary>
	bool InitialEnable=true;

	/*------Start------------*/
	void Awake()//	Called when the script is being loaded.
	{
		Mytransform = transform;
		OriginalScale = Mytransform.localScale;
		// The renderer mode must be settled before GetColorValue, which reads the colour from the
		// component that the mode names.
		CheckRendererMode();
		OriginalColor = GetColorValue();
		if(MoveSetMode.islocal==true)
			OriginalPos = Mytransform.localPosition;
		else
			OriginalPos = Mytransform.position;

		if(RotationSetMode.islocal==true)
			OriginalRotate = Mytransform.localRotation.eulerAngles;
		else
			OriginalRotate = Mytransform.rotation.eulerAngles;

		// Applies the chosen start values at once, so the object already shows them before any
		// tween begins.
		StartValueSet();
	}

	/// <summary>
	/// Editor reset: picks the renderer mode, then sets both colour endpoints to white, or to 0.5
	/// in every channel for Mesh.
	/// </summary>
	void Reset()
	{
		Debug.Log("reset");
		CheckRendererMode();
		switch (MyRendererMode)
		{
		case RendererMode.Sprite:
			{
				ColorSetMode.Form = new Color(1,1,1,1);
				ColorSetMode.To = new Color(1,1,1,1);
				break;
			}
		case RendererMode.Mesh:
			{
				ColorSetMode.Form = new Color(0.5f,0.5f,0.5f,0.5f);
				ColorSetMode.To = new Color(0.5f,0.5f,0.5f,0.5f);
				break;
			}
		default:
			{
				ColorSetMode.Form = new Color(1,1,1,1);
				ColorSetMode.To = new Color(1,1,1,1);
				break;
			}
		}
	}

	/// <summary>
	/// Keeps the selected mode when its component exists; otherwise it tries the other components
	/// in a fixed order per case and falls back to None. None and CanvasGroup have no case and are
	/// left unchanged. For example, Sprite selected on an object that has only a Text becomes Text.
	/// </summary>
	void CheckRendererMode()
	{
		
		switch (MyRendererMode)
		{
		case RendererMode.Sprite:
			{
				if( GetComponent<SpriteRenderer>() != null )
					MyRendererMode = RendererMode.Sprite;
				else if( GetComponent<TextMesh>() != null )
					MyRendererMode = RendererMode.Text3D;
				else if( GetComponent<Renderer>() != null )
					MyRendererMode = RendererMode.Mesh;
				else if( GetComponent<Image>() != null )
					MyRendererMode = RendererMode.Image;
				else if( GetComponent<Text>() != null )
					MyRendererMode = RendererMode.Text;
				else
					MyRendererMode = RendererMode.None;
				break;
			}
		case RendererMode.Mesh:
			{
				// TextMesh is checked before Renderer because a 3D text object also carries a
				// MeshRenderer. SpriteRenderer derives from Renderer too, so in this case an
				// object with a SpriteRenderer also lands on Mesh.
				if( GetComponent<TextMesh>() != null )
					MyRendererMode = RendererMode.Text3D;
				else if( GetComponent<Renderer>() != null )
					MyRendererMode = RendererMode.Mesh;
				else if( GetComponent<SpriteRenderer>() != null )
					MyRendererMode = RendererMode.Sprite;
				else if( GetComponent<Image>() != null )
					MyRendererMode = RendererMode.Image;
				else if( GetComponent<Text>() != null )
					MyRendererMode = RendererMode.Text;
				else
					MyRendererMode = RendererMode.None;
				
				break;
			}
		case RendererMode.Image:
			{
				if( GetComponent<Image>() != null )
					MyRendererMode = RendererMode.Image;
				else if( GetComponent<SpriteRenderer>() != null )
					MyRendererMode = RendererMode.Sprite;
				else if( GetComponent<TextMesh>() != null )
					MyRendererMode = RendererMode.Text3D;
				else if( GetComponent<Renderer>() != null )
					MyRendererMode = RendererMode.Mesh;
				else if( GetComponent<Text>() != null )
					MyRendererMode = RendererMode.Text;
				else
					MyRendererMode = RendererMode.None;
				break;
			}
		case RendererMode.Text:
			{
				if( GetComponent<Text>() != null )
					MyRendererMode = RendererMode.Text;
				else if( GetComponent<SpriteRenderer>() != null )
					MyRendererMode = RendererMode.Sprite;
				else if( GetComponent<TextMesh>() != null )
					MyRendererMode = RendererMode.Text3D;
				else if( GetComponent<Renderer>() != null )
					MyRendererMode = RendererMode.Mesh;
				else if( GetComponent<Image>() != null )
					MyRendererMode = RendererMode.Image;
				else
					MyRendererMode = RendererMode.None;
				break;
			}
		case RendererMode.Text3D:
			{
				if( GetComponent<TextMesh>() != null )
					MyRendererMode = RendererMode.Text3D;
				else if( GetComponent<Text>() != null )
					MyRendererMode = RendererMode.Text;
				else if( GetComponent<SpriteRenderer>() != null )
					MyRendererMode = RendererMode.Sprite;
				else if( GetComponent<Renderer>() != null )
					MyRendererMode = RendererMode.Mesh;
				else if( GetComponent<Image>() != null )
					MyRendererMode = RendererMode.Image;
				else
					MyRendererMode = RendererMode.None;
				break;
			}
		}
	}

	/// <summary>
	/// Unity calls OnEnable before Start, so the first call only clears InitialEnable. Later
	/// enables restart through _Reset, but only when UseOnEnable is set and the application is
	/// playing.
	/// </summary>
	void OnEnable()
	{
		if(InitialEnable==false)
		{
			if(UseOnEnable==true && Application.isPlaying)
			{
				_Reset();
			}
		}
		else
		{
			InitialEnable=false;
		}
	}

	/// <summary>
	/// With a delay, the channels start from the iTweenSet coroutine, which is started by name so
	/// _Reset can stop it by name. Without a delay they start at once, in the same order the
	/// coroutine uses.
	/// </summary>
	void Start()//	Called on the frame when a script is enabled just before any of the Update methods is called the first time.
	{
		if(DelayTime>0)
		{
			StartCoroutine("iTweenSet");
		}
		else
		{
			if(MoveFlag==true)MoveSet();
			if(RotationFlag==true)RotationSet();
			if(ScaleFlag==true)ScaleSet();
			if(ColorFlag==true)ColorSet();
		}

	}

	/// <summary>
	/// Colour, scale and rotation follow RestStartValue and position follows RestStartValue_Move,
	/// each only for enabled channels; None changes nothing.
	/// </summary>
	void StartValueSet()
	{
		//color
		switch (RestStartValue)
		{
		case RestStart.OriginalValue:
			{
				if(ColorFlag==true)ColorValueSet(OriginalColor);
				if(ScaleFlag==true)Mytransform.localScale = OriginalScale;
				if(RotationFlag==true)
				{
					if(RotationSetMode.islocal==true)
						Mytransform.localRotation = Quaternion.Euler(OriginalRotate);
					else
						Mytransform.rotation = Quaternion.Euler(OriginalRotate);
				}
				break;
			}
		case RestStart.iTweenForm:
			{
				if(ColorFlag==true)ColorValueSet(ColorSetMode.Form);
				if(ScaleFlag==true)
				{
					// With UseRatio, Form is a factor of the Awake scale: Form (2, 2, 1) on an
					// original (0.5, 0.5, 1) gives (1, 1, 1).
					if(ScaleSetMode.UseRatio==false)
						Mytransform.localScale =ScaleSetMode.Form;
					else
						Mytransform.localScale =	new Vector3 (ScaleSetMode.Form.x*OriginalScale.x,
							ScaleSetMode.Form.y*OriginalScale.y,
							ScaleSetMode.Form.z*OriginalScale.z);
				}
				if(RotationFlag==true)
				{
					if(RotationSetMode.islocal==true)
						Mytransform.localRotation = Quaternion.Euler(RotationSetMode.Form);
					else
						Mytransform.rotation = Quaternion.Euler(RotationSetMode.Form);
				}
				break;
			}
		}
		//move
		switch (RestStartValue_Move)
		{
		case RestStart.OriginalValue:
			{
				if(MoveFlag==true)
				{	
					if(MoveSetMode.islocal==true)Mytransform.localPosition = OriginalPos;
					else Mytransform.position = OriginalPos;
				}
				break;
			}
		case RestStart.iTweenForm:
			{
				if(MoveFlag==true)
				{	
					if(MoveSetMode.islocal==true)Mytransform.localPosition = MoveSetMode.Form;
					else Mytransform.position = MoveSetMode.Form;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Stops any pending delayed start, the position and rotation InvokeRepeating loops and every
	/// iTween on this object before resetting, so the old tweens and the new ones never fight over
	/// the same transform.
	/// </summary>
	public void _Reset()
	{
		StopCoroutine("iTweenSet");
		CancelInvoke();
		iTween.Stop(this.gameObject);
		// Start values are applied before the relaunch, so the new tweens begin from them. The
		// relaunch always goes through the coroutine, which waits at least until the end of the
		// frame.
		StartValueSet();
		StartCoroutine("iTweenSet");
	}

	/// <summary>
	/// Waits DelayTime seconds, or to the end of the current frame when there is no delay. It then
	/// launches each enabled channel in the order move, rotation, scale, colour.
	/// </summary>
	IEnumerator iTweenSet()
	{		
		if(DelayTime>0)
		{
			yield return new WaitForSeconds(DelayTime);				
		}
		else
		{
			yield return new WaitForEndOfFrame();
		}

		if(MoveFlag==true)MoveSet();
		if(RotationFlag==true)RotationSet();
		if(ScaleFlag==true)ScaleSet();
		if(ColorFlag==true)ColorSet();
	}
	/*---------Move--------------*/
	public void MoveSet()
	{
		// MySpace is passed only to the MoveAdd and MoveBy calls below; the To, Form and shake
		// calls pass islocal instead.
		if(MoveSetMode.islocal==true)
			MySpace = Space.Self;
		else
			MySpace = Space.World;
		switch (MoveSetMode.Mode)
		{
		case Style.Addition:
			{

				// Loop type none or pingPong hands the loop to iTween. Loop instead calls the
				// private MoveAdd every Time seconds, starting now, so each call adds Value again
				// and the object keeps travelling: Value (1, 0, 0) with Time 0.5 moves two units
				// along x per second.
				switch (MoveSetMode.Looptype)
				{
				case iTween.LoopType.none:
				case iTween.LoopType.pingPong:
					{
						iTween.MoveAdd(this.gameObject, iTween.Hash("name" , "Move",
							"amount", MoveSetMode.Value,
							"looptype" , MoveSetMode.Looptype,
							"easetype" , MoveSetMode.EaseType,
							"time" , MoveSetMode.Time,
							"space",MySpace
						));
						break;
					}
				case iTween.LoopType.loop:
					{
						InvokeRepeating("MoveAdd", 0, MoveSetMode.Time); 
						break;
					}
				}
				break;
			}
		case Style.By:
			{
				switch (MoveSetMode.Looptype)
				{
				case iTween.LoopType.none:
				case iTween.LoopType.pingPong:
					{					
						iTween.MoveBy(this.gameObject, iTween.Hash("name" , "Move",
							"amount", MoveSetMode.Value,
							"looptype" , MoveSetMode.Looptype,
							"easetype" , MoveSetMode.EaseType,
							"time" , MoveSetMode.Time,
							"space",MySpace
						)); 
						break;
					}
				case iTween.LoopType.loop:
					{
						InvokeRepeating("MoveBy", 0, MoveSetMode.Time); 
						break;
					}
				}
				break;
			}				
		case Style.To:
			{
				iTween.MoveTo(this.gameObject, iTween.Hash("name" , "Move",
					"position", MoveSetMode.To,
					"looptype" , MoveSetMode.Looptype,
					"easetype" , MoveSetMode.EaseType,
					"time" , MoveSetMode.Time,
					"islocal" , MoveSetMode.islocal
				));
				break;
			}
		case Style.Form:
			{
				iTween.MoveFrom(this.gameObject, iTween.Hash("name" , "Move",
					"position", MoveSetMode.Form,
					"looptype" , MoveSetMode.Looptype,
					"easetype" , MoveSetMode.EaseType,
					"time" , MoveSetMode.Time,
					"islocal" , MoveSetMode.islocal
				));
				break;
			}
		case Style.FormTo:
			{
				// FormTo snaps to Form first, in the space islocal selects, so the MoveTo always
				// starts from Form.
				if(MoveSetMode.islocal==true)Mytransform.localPosition = MoveSetMode.Form;
				else Mytransform.position = MoveSetMode.Form;
				iTween.MoveTo(this.gameObject, iTween.Hash("name" , "Move",
					"position", MoveSetMode.To,
					"looptype" , MoveSetMode.Looptype,
					"easetype" , MoveSetMode.EaseType,
					"time" , MoveSetMode.Time,
					"islocal" , MoveSetMode.islocal
				));
				break;
			}
		case Style.Shake:
			{
				iTween.ShakePosition(this.gameObject, iTween.Hash("name" , "Shake",
					"amount", MoveSetMode.Value,
					"looptype" , MoveSetMode.Looptype,
					"time" , MoveSetMode.Time,
					"islocal" , MoveSetMode.islocal
				));
				break;
			}
		case Style.SlowShake:
			{
				if(MoveSetMode.islocal==true)
					ShakeOriginaPos = Mytransform.localPosition;
				else
					ShakeOriginaPos = Mytransform.position;
				SlowShakeMove();
				break;
			}
		}
	}
	/// <summary>
	/// Single leg used by the InvokeRepeating loop; it omits looptype, so each call is a one-shot
	/// tween.
	/// </summary>
	void MoveAdd()
	{
		if(MoveSetMode.islocal==true)
			MySpace = Space.Self;
		else
			MySpace = Space.World;
		iTween.MoveAdd(this.gameObject, iTween.Hash("name" , "Move",
			"amount", MoveSetMode.Value,
			"easetype" , MoveSetMode.EaseType,
			"time" , MoveSetMode.Time,
			"space",MySpace
		));
	}
	/// <summary>
	/// One-shot By leg for the loop; unlike MoveAdd it passes no space argument.
	/// </summary>
	void MoveBy()
	{
		iTween.MoveBy(this.gameObject, iTween.Hash("name" , "Move",
			"amount", MoveSetMode.Value,
			"easetype" , MoveSetMode.EaseType,
			"time" , MoveSetMode.Time
		)); 
	}
	/// <summary>
	/// Picks a random point inside the unit sphere, scales it per axis by Value and adds it to the
	/// centre. Value (2, 0, 0) with a random x of 0.5 targets one unit to the right of the centre.
	/// </summary>
	void SlowShakeMove()
	{
		Vector3 RandomV = Random.insideUnitSphere;
		Vector3 To_Value = ShakeOriginaPos+new Vector3(MoveSetMode.Value.x*RandomV.x,MoveSetMode.Value.y*RandomV.y,MoveSetMode.Value.z*RandomV.z);
		switch (MoveSetMode.Looptype)
		{
		// Loop type none plays a single random leg and stops there.
		case iTween.LoopType.none:
			{						
				iTween.MoveTo(this.gameObject, iTween.Hash("name" , "Move",
					"position", To_Value,
					"easetype" , MoveSetMode.EaseType,
					"time" , MoveSetMode.Time,
					"islocal" , MoveSetMode.islocal
				));
				break;
			}
		default:
			{						
				iTween.MoveTo(this.gameObject, iTween.Hash("name" , "Move",
					"position", To_Value,
					"easetype" , MoveSetMode.EaseType,
					"time" , MoveSetMode.Time,
					"islocal" , MoveSetMode.islocal,
					"oncomplete","SlowShakeMove"
				));
				break;
			}
		}
	}
	//Other Function
	public void MoveTo(Vector3 MoveTo,float MoveTime)
	{
		// Direct one-shot move that ignores the block's Mode and loop type.
		iTween.MoveTo(this.gameObject, iTween.Hash("name" , "Move",
			"position", MoveTo,
			"easetype" , MoveSetMode.EaseType,
			"time" , MoveTime,
			"islocal" , MoveSetMode.islocal
		));
	}
	/// <summary>
	/// Same as the overload above, with an explicit ease type.
	/// </summary>
	public void MoveTo(Vector3 MoveTo,float MoveTime,iTween.EaseType EaseType)
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("name" , "Move",
			"position", MoveTo,
			"easetype" , EaseType,
			"time" , MoveTime,
			"islocal" , MoveSetMode.islocal
		));
	}
	//--------Rotation----------
	public void RotationSet()
	{
		// Mirrors MoveSet for rotation: none and pingPong go to iTween, and loop repeats RotateAdd
		// or RotateBy every Time seconds. The To, Form, FormTo and SlowShake branches pass
		// islocal; the Add, By and Shake calls do not.
		switch (RotationSetMode.Mode)
		{
		case Style.Addition:
			{
				switch (RotationSetMode.Looptype)
				{
				case iTween.LoopType.none:
				case iTween.LoopType.pingPong:
					{
						iTween.RotateAdd(this.gameObject, iTween.Hash("name" , "Rotate",
							"amount", RotationSetMode.Value,
							"looptype" , RotationSetMode.Looptype,
							"easetype" , RotationSetMode.EaseType,
							"time" , RotationSetMode.Time
						));
						break;
					}
				case iTween.LoopType.loop:
					{
						InvokeRepeating("RotateAdd", 0, RotationSetMode.Time); 
						break;
					}
				}
				break;
			}
		case Style.By:
			{
				switch (RotationSetMode.Looptype)
				{
				case iTween.LoopType.none:
				case iTween.LoopType.pingPong:
					{
						iTween.RotateBy(this.gameObject, iTween.Hash("name" , "Rotate",
							"amount", RotationSetMode.Value,
							"looptype" , RotationSetMode.Looptype,
							"easetype" , RotationSetMode.EaseType,
							"time" , RotationSetMode.Time
						));
						break;
					}
				case iTween.LoopType.loop:
					{
						InvokeRepeating("RotateBy", 0, RotationSetMode.Time); 
						break;
					}
				}
				break;
			}	
		case Style.To:
			{
				iTween.RotateTo(this.gameObject, iTween.Hash("name" , "Rotate",
					"rotation", RotationSetMode.To,
					"looptype" , RotationSetMode.Looptype,
					"easetype" , RotationSetMode.EaseType,
					"time" , RotationSetMode.Time,
					"islocal" , RotationSetMode.islocal
				));
				break;
			}
		case Style.Form:
			{
				iTween.RotateFrom(this.gameObject, iTween.Hash("name" , "Rotate",
					"rotation", RotationSetMode.Form,
					"looptype" , RotationSetMode.Looptype,
					"easetype" , RotationSetMode.EaseType,
					"time" , RotationSetMode.Time,
					"islocal" , RotationSetMode.islocal
				));
				break;
			}
		case Style.FormTo:
			{
				// FormTo applies Form as Euler angles before tweening, so the rotation always
				// starts there.
				if(RotationSetMode.islocal==true)
					Mytransform.localRotation = Quaternion.Euler(RotationSetMode.Form);
				else
					Mytransform.rotation = Quaternion.Euler(RotationSetMode.Form);
				iTween.RotateTo(this.gameObject, iTween.Hash("name" , "Rotate",
					"rotation", RotationSetMode.To,
					"looptype" , RotationSetMode.Looptype,
					"easetype" , RotationSetMode.EaseType,
					"time" , RotationSetMode.Time,
					"islocal" , RotationSetMode.islocal
				));
				break;
			}
		case Style.Shake:
			{
				iTween.ShakeRotation(this.gameObject, iTween.Hash("name" , "Shake",
					"amount", RotationSetMode.Value,
					"looptype" , RotationSetMode.Looptype,
					"time" , RotationSetMode.Time
				));
				break;
			}
		case Style.SlowShake:
			{
				if(RotationSetMode.islocal==true)
					ShakeOriginaRotate = Mytransform.localRotation.eulerAngles;
				else
					ShakeOriginaRotate = Mytransform.rotation.eulerAngles;
				SlowShakeRotate();
				break;
			}
		}
		
	}
	void RotateAdd()
	{
		iTween.RotateAdd(this.gameObject, iTween.Hash("name" , "Rotate",
			"amount", RotationSetMode.Value,
			"easetype" , RotationSetMode.EaseType,
			"time" , RotationSetMode.Time
		));
	}
	void RotateBy()
	{
		iTween.RotateBy(this.gameObject, iTween.Hash("name" , "Rotate",
			"amount", RotationSetMode.Value,
			"easetype" , RotationSetMode.EaseType,
			"time" , RotationSetMode.Time
		)); 
	}
	//Other Function
	public void RotateTo(Vector3 To_Rotation,float RotationTime)
	{
		// Direct one-shot rotation using the block's ease type; it passes no islocal argument.
		iTween.RotateTo(this.gameObject, iTween.Hash("name" , "Rotate",
			"rotation", To_Rotation,
			"easetype" , RotationSetMode.EaseType,
			"time" , RotationTime
		));
	}
	public void RotateTo(Vector3 To_Rotation,float RotationTime,iTween.EaseType EaseType)
	{
		iTween.RotateTo(this.gameObject, iTween.Hash("name" , "Rotate",
			"rotation", To_Rotation,
			"easetype" , EaseType,
			"time" , RotationTime
		));
	}
	/// <summary>
	/// Same random-offset scheme as SlowShakeMove, applied to Euler angles. Each chained leg takes
	/// a random 50 to 100 percent of Time, so Time 2 gives legs of 1 to 2 seconds.
	/// </summary>
	void SlowShakeRotate()
	{
		Vector3 RandomV = Random.insideUnitSphere;
		Vector3 To_Value = ShakeOriginaRotate+new Vector3(RotationSetMode.Value.x*RandomV.x,RotationSetMode.Value.y*RandomV.y,RotationSetMode.Value.z*RandomV.z);
		switch (RotationSetMode.Looptype)
		{
		case iTween.LoopType.none:
			{						
				// With loop type none, one random leg runs at the full Time and the shake ends.
				iTween.RotateTo(this.gameObject, iTween.Hash("name" , "Rotate",
					"rotation", To_Value,
					"easetype" , RotationSetMode.EaseType,
					"time" , RotationSetMode.Time,
					"islocal" , RotationSetMode.islocal
				));
				break;
			}
		default:
			{				
				iTween.RotateTo(this.gameObject, iTween.Hash("name" , "Rotate",
					"rotation", To_Value,
					"easetype" , RotationSetMode.EaseType,
					"time" , RotationSetMode.Time*Random.Range(0.5f,1f),
					"islocal" , RotationSetMode.islocal,
					"oncomplete","SlowShakeRotate"
				));
				break;
			}
		}
	}
	/*---------Scale--------------*/
	public void ScaleSet()
	{
		// Without UseRatio, Form, To and Value are absolute scales; the early return keeps the
		// ratio branch below from running too.
		if(ScaleSetMode.UseRatio==false)
		{
			switch (ScaleSetMode.Mode)
			{
			case Style.Addition:
				{
					iTween.ScaleAdd(this.gameObject, iTween.Hash("name" , "Scale",
						"amount", ScaleSetMode.Value,
						"looptype" , ScaleSetMode.Looptype,
						"easetype" , ScaleSetMode.EaseType,
						"time" , ScaleSetMode.Time,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.By:
				{
					iTween.ScaleBy(this.gameObject, iTween.Hash("name" , "Scale",
						"amount", ScaleSetMode.Value,
						"looptype" , ScaleSetMode.Looptype,
						"easetype" , ScaleSetMode.EaseType,
						"time" , ScaleSetMode.Time,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.To:
				{
					iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
						"scale", ScaleSetMode.To,
						"looptype" , ScaleSetMode.Looptype,
						"easetype" , ScaleSetMode.EaseType,
						"time" , ScaleSetMode.Time,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.Form:
				{
					iTween.ScaleFrom(this.gameObject, iTween.Hash("name" , "Scale",
						"scale", ScaleSetMode.Form,
						"looptype" , ScaleSetMode.Looptype,
						"easetype" , ScaleSetMode.EaseType,
						"time" , ScaleSetMode.Time,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.FormTo:
				{
					// FormTo sets the start scale directly, so ScaleTo always runs from Form.
					Mytransform.localScale = ScaleSetMode.Form;
					iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
						"scale", ScaleSetMode.To,
						"looptype" , ScaleSetMode.Looptype,
						"easetype" , ScaleSetMode.EaseType,
						"time" , ScaleSetMode.Time,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			// Scale has no slow shake; SlowShake falls through to an ordinary ShakeScale.
			case Style.Shake:
			case Style.SlowShake:
				{
					iTween.ShakeScale(this.gameObject, iTween.Hash("name" , "Shake",
						"amount", ScaleSetMode.Value,
						"looptype" , ScaleSetMode.Looptype,
						"time" , ScaleSetMode.Time,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			}
			return;
		}
		//use ratio
		Vector3 ScaledValue = new Vector3 (ScaleSetMode.Value.x*OriginalScale.x, 
			ScaleSetMode.Value.y*OriginalScale.y, 
			ScaleSetMode.Value.z*OriginalScale.z);
		// Ratio mode multiplies To and Form per axis by the Awake scale: To (2, 2, 2) on an
		// original (0.5, 1, 1) tweens to (1, 2, 2).
		Vector3 ScaledTo = new Vector3 (ScaleSetMode.To.x*OriginalScale.x, 
			ScaleSetMode.To.y*OriginalScale.y, 
			ScaleSetMode.To.z*OriginalScale.z);
		Vector3 ScaledForm = new Vector3 (ScaleSetMode.Form.x*OriginalScale.x, 
			ScaleSetMode.Form.y*OriginalScale.y, 
			ScaleSetMode.Form.z*OriginalScale.z);
		switch (ScaleSetMode.Mode)
		{
		case Style.Addition:
			{
				iTween.ScaleAdd(this.gameObject, iTween.Hash("name" , "Scale",
					"amount", ScaleSetMode.Value,
					"looptype" , ScaleSetMode.Looptype,
					"easetype" , ScaleSetMode.EaseType,
					"time" , ScaleSetMode.Time,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.By:
			{
				iTween.ScaleAdd(this.gameObject, iTween.Hash("name" , "Scale",
					"amount", ScaleSetMode.Value,
					"looptype" , ScaleSetMode.Looptype,
					"easetype" , ScaleSetMode.EaseType,
					"time" , ScaleSetMode.Time,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.To:
			{
				iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
					"scale", ScaledTo,
					"looptype" , ScaleSetMode.Looptype,
					"easetype" , ScaleSetMode.EaseType,
					"time" , ScaleSetMode.Time,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.Form:
			{
				iTween.ScaleFrom(this.gameObject, iTween.Hash("name" , "Scale",
					"scale", ScaledForm,
					"looptype" , ScaleSetMode.Looptype,
					"easetype" , ScaleSetMode.EaseType,
					"time" , ScaleSetMode.Time,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.FormTo:
			{
				Mytransform.localScale = ScaledForm;
				iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
					"scale", ScaledTo,
					"looptype" , ScaleSetMode.Looptype,
					"easetype" , ScaleSetMode.EaseType,
					"time" , ScaleSetMode.Time,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.Shake:
		case Style.SlowShake:
			{
				// The shake amount is Value multiplied per axis by the Awake scale.
				iTween.ShakeScale(this.gameObject, iTween.Hash("name" , "Shake",
					"amount",ScaledValue,
					"looptype" , ScaleSetMode.Looptype,
					"time" , ScaleSetMode.Time,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		}
	}
	//Other Function
	public void ScaleSet(Style ScaleMode,Vector3 To_Scale,Vector3 Form_Scale,float ScaleTime,iTween.LoopType ScaleLooptype,iTween.EaseType ScaleEaseType)
	{
		// Stops only the tween named Scale, so a shake, which is named Shake, keeps running. Mode,
		// endpoints, time, loop and ease come from the arguments, while UseRatio and Value still
		// come from ScaleSetMode.
		iTween.StopByName(this.gameObject,"Scale");
		if(ScaleSetMode.UseRatio==false)
		{
			switch (ScaleMode)
			{
			case Style.Addition:
				{
					iTween.ScaleAdd(this.gameObject, iTween.Hash("name" , "Scale",
						"amount", ScaleSetMode.Value,
						"looptype" , ScaleLooptype,
						"easetype" , ScaleEaseType,
						"time" , ScaleTime,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.By:
				{
					iTween.ScaleBy(this.gameObject, iTween.Hash("name" , "Scale",
						"amount", ScaleSetMode.Value,
						"looptype" , ScaleLooptype,
						"easetype" , ScaleEaseType,
						"time" , ScaleTime,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.To:
				{
					iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
						"scale", To_Scale,
						"looptype" , ScaleLooptype,
						"easetype" , ScaleEaseType,
						"time" , ScaleTime,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.Form:
				{
					iTween.ScaleFrom(this.gameObject, iTween.Hash("name" , "Scale",
						"scale", Form_Scale,
						"looptype" , ScaleLooptype,
						"easetype" , ScaleEaseType,
						"time" , ScaleTime,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.FormTo:
				{
					Mytransform.localScale = Form_Scale;
					iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
						"scale", To_Scale,
						"looptype" , ScaleLooptype,
						"easetype" , ScaleEaseType,
						"time" , ScaleTime,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			case Style.Shake:
				{
					iTween.ShakeScale(this.gameObject, iTween.Hash("name" , "Shake",
						"amount", ScaleSetMode.Value,
						"looptype" , ScaleLooptype,
						"time" , ScaleTime,
						"oncomplete" , "Scaleoncomplete"
					));
					break;
				}
			}
			return;
		}
		//Use Ratio---

		Vector3 ScaledValue = new Vector3 (ScaleSetMode.Value.x*OriginalScale.x, 
			ScaleSetMode.Value.y*OriginalScale.y, 
			ScaleSetMode.Value.z*OriginalScale.z);
		Vector3 ScaledTo = new Vector3 (To_Scale.x*OriginalScale.x, 
			To_Scale.y*OriginalScale.y, 
			To_Scale.z*OriginalScale.z);
		Vector3 ScaledForm = new Vector3 (Form_Scale.x*OriginalScale.x, 
			Form_Scale.y*OriginalScale.y, 
			Form_Scale.z*OriginalScale.z);
		switch (ScaleMode)
		{
		case Style.Addition:
			{
				iTween.ScaleAdd(this.gameObject, iTween.Hash("name" , "Scale",
					"amount", ScaleSetMode.Value,
					"looptype" , ScaleLooptype,
					"easetype" , ScaleEaseType,
					"time" , ScaleTime,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.By:
			{
				iTween.ScaleAdd(this.gameObject, iTween.Hash("name" , "Scale",
					"amount", ScaleSetMode.Value,
					"looptype" , ScaleLooptype,
					"easetype" , ScaleEaseType,
					"time" , ScaleTime,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.To:
			{
				iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
					"scale", ScaledTo,
					"looptype" , ScaleLooptype,
					"easetype" , ScaleEaseType,
					"time" , ScaleTime,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.Form:
			{
				iTween.ScaleFrom(this.gameObject, iTween.Hash("name" , "Scale",
					"scale", ScaledForm,
					"looptype" , ScaleLooptype,
					"easetype" , ScaleEaseType,
					"time" , ScaleTime,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.FormTo:
			{
				Mytransform.localScale = ScaledForm;
				iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
					"scale", ScaledTo,
					"looptype" , ScaleLooptype,
					"easetype" , ScaleEaseType,
					"time" , ScaleTime,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		case Style.Shake:
			{
				iTween.ShakeScale(this.gameObject, iTween.Hash("name" , "Shake",
					"amount", ScaledValue,
					"looptype" , ScaleLooptype,
					"time" , ScaleTime,
					"oncomplete" , "Scaleoncomplete"
				));
				break;
			}
		}
	}
	/// <summary>
	/// Scale_isValue true treats To_Scale as an absolute scale; false multiplies it by the Awake
	/// scale, as in ratio mode. Any running Scale tween is stopped first so the two do not compete.
	/// </summary>
	public void ScaleTo(bool Scale_isValue,Vector3 To_Scale,float ScaleTime)
	{
		iTween.StopByName(this.gameObject,"Scale");
		if(Scale_isValue==true)
		{
			iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
				"scale", To_Scale,
				"easetype" , ScaleSetMode.EaseType,
				"time" , ScaleTime
			));
		}
		else
		{
			Vector3 ScaledTo = new Vector3 (To_Scale.x*OriginalScale.x, 
				To_Scale.y*OriginalScale.y, 
				To_Scale.z*OriginalScale.z);
			iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
				"scale", ScaledTo,
				"easetype" , ScaleSetMode.EaseType,
				"time" , ScaleTime
			));
		}
	}
	/// <summary>
	/// Same as above, with an explicit ease type.
	/// </summary>
	public void ScaleTo(bool Scale_isValue,Vector3 To_Scale,float ScaleTime,iTween.EaseType EaseType)
	{
		iTween.StopByName(this.gameObject,"Scale");
		if(Scale_isValue==true)
		{
			iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
				"scale", To_Scale,
				"easetype" , EaseType,
				"time" , ScaleTime
			));
		}
		else
		{
			Vector3 ScaledTo = new Vector3 (To_Scale.x*OriginalScale.x, 
				To_Scale.y*OriginalScale.y, 
				To_Scale.z*OriginalScale.z);
			iTween.ScaleTo(this.gameObject, iTween.Hash("name" , "Scale",
				"scale", ScaledTo,
				"easetype" , EaseType,
				"time" , ScaleTime
			));
		}
	}
	/// <summary>
	/// Called by iTween each time a scale tween completes. With PingPongOne on a pingPong loop it
	/// counts callbacks; on the second it stops the Scale tween, resets the count and, if
	/// PingPongOneCompleteColse is set, deactivates the object. On a none loop,
	/// PingPongOneCompleteColse alone deactivates the object when the tween ends.
	/// </summary>
	void Scaleoncomplete()
	{
		if(ScaleSetMode.PingPongOne==true && ScaleSetMode.Looptype == iTween.LoopType.pingPong )
		{
			ScaleCount++;
			if(ScaleCount==2)
			{
				ScaleCount = 0;
				iTween.StopByName(this.gameObject,"Scale");
				if (ScaleSetMode.PingPongOneCompleteColse==true)
				{
					this.gameObject.SetActive(false); 
				}
			}
			return;
		}
		if(ScaleSetMode.PingPongOneCompleteColse==true && ScaleSetMode.Looptype == iTween.LoopType.none)
			this.gameObject.SetActive(false); 
	}

	/*---------Color--------------*/
	public void ColorSet()
	{
		// Colour runs as a ValueTo between two colours whose onupdate feeds each interpolated
		// value to ColorValueSet, and the start colour is written at once. Addition and By reset
		// to the original colour and tween once to To with no loop. To tweens from the original to
		// To with the block's loop type, Form goes from Form back to the original, and FormTo goes
		// from Form to To.
		switch (ColorSetMode.Mode)
		{
		case Style.Addition:
		case Style.By:
			{
				ColorValueSet(OriginalColor);
				iTween.ValueTo(gameObject, iTween.Hash(
					"name" , "Color",
					"from" , GetColorValue(),
					"to" , ColorSetMode.To,
					"looptype" , iTween.LoopType.none, //使用自己的Onupdate 所以 不使用 looptype 
					"easetype" , ColorSetMode.EaseType,
					"time" ,  ColorSetMode.Time,
					"onupdate" , "ColorValueSet",
					"oncomplete" , "Coloroncomplete"
				));
				break;
			}
		case Style.To:
			{
				ColorValueSet(OriginalColor);
				iTween.ValueTo(gameObject, iTween.Hash(
					"name" , "Color",
					"from" , GetColorValue(),
					"to" , ColorSetMode.To,
					"looptype" , ColorSetMode.Looptype,
					"easetype" , ColorSetMode.EaseType,
					"time" ,  ColorSetMode.Time,
					"onupdate" , "ColorValueSet",
					"oncomplete" , "Coloroncomplete"
				));
				break;
			}
		case Style.Form:
			{
				ColorValueSet(ColorSetMode.Form);
				iTween.ValueTo(gameObject, iTween.Hash(
					"name" , "Color",
					"from" , ColorSetMode.Form,
					"to" , OriginalColor,
					"looptype" , ColorSetMode.Looptype,
					"easetype" , ColorSetMode.EaseType,
					"time" , ColorSetMode.Time,
					"onupdate" , "ColorValueSet",
					"oncomplete" , "Coloroncomplete"
				));
				break;
			}
		case Style.FormTo:
			{
				ColorValueSet(ColorSetMode.Form);
				iTween.ValueTo(gameObject, iTween.Hash(
					"name" , "Color",
					"from" , ColorSetMode.Form,
					"to" ,   ColorSetMode.To,
					"looptype" , ColorSetMode.Looptype,
					"easetype" , ColorSetMode.EaseType,
					"time" , ColorSetMode.Time,
					"onupdate" , "ColorValueSet",
					"oncomplete" , "Coloroncomplete"
				));
				break;
			}
		}
	}
	//Other Function
	public void ColorSet(Style ColorMode,Color To_Color,Color Form_Color,float ColorTime,iTween.LoopType ColorLooptype,iTween.EaseType ColorEaseType)
	{
		// Stops the running Color tween and then reads the shown colour, so To, Addition and By
		// start from it and Form returns to it.
		iTween.StopByName(this.gameObject,"Color");
		Color Now_Color = GetColorValue();
		switch (ColorMode)
		{
		case Style.Addition:
		case Style.By:
			{
				iTween.ValueTo(gameObject, iTween.Hash(
					"name" , "Color",
					"from" , Now_Color,
					"to" , To_Color,
					"looptype" , iTween.LoopType.none, //使用自己的Onupdate 所以 不使用 looptype 
					"easetype" , ColorEaseType,
					"time" ,  ColorTime,
					"onupdate" , "ColorValueSet",
					"oncomplete" , "Coloroncomplete"
				));
				break;
			}
		case Style.To:
			{
				iTween.ValueTo(gameObject, iTween.Hash(
					"name" , "Color",
					"from" , Now_Color,
					"to" , To_Color,
					"looptype" , ColorLooptype,
					"easetype" , ColorEaseType,
					"time" ,  ColorTime,
					"onupdate" , "ColorValueSet",
					"oncomplete" , "Coloroncomplete"
				));
				break;
			}
		case Style.Form:
			{
				iTween.ValueTo(gameObject, iTween.Hash(
					"name" , "Color",
					"from" , Form_Color,
					"to" , Now_Color,
					"looptype" , ColorLooptype,
					"easetype" , ColorEaseType,
					"time" , ColorTime,
					"onupdate" , "ColorValueSet",
					"oncomplete" , "Coloroncomplete"
				));
				break;
			}
		case Style.FormTo:
			{
				iTween.ValueTo(gameObject, iTween.Hash(
					"name" , "Color",
					"from" , Form_Color,
					"to" ,   To_Color,
					"looptype" , ColorLooptype,
					"easetype" , ColorEaseType,
					"time" , ColorTime,
					"onupdate" , "ColorValueSet",
					"oncomplete" , "Coloroncomplete"
				));
				break;
			}
		}
	}
	public void ColorTo(Color To_Color,float ColorTime)
	{
		// Stops any Color tween and fades linearly from the shown colour, ignoring the block's
		// ease type and loop.
		iTween.StopByName(this.gameObject,"Color");
		iTween.ValueTo(gameObject, iTween.Hash(
			"name" , "Color",
			"from" , GetColorValue(),
			"to" , To_Color,
			"easetype" , iTween.EaseType.linear,
			"time" ,  ColorTime,
			"onupdate" , "ColorValueSet",
			"oncomplete" , "Coloroncomplete"
		));
	}
	/// <summary>
	/// Colour counterpart of Scaleoncomplete, with its own counter and flags.
	/// </summary>
	void Coloroncomplete()
	{
		if(ColorSetMode.PingPongOne==true && ColorSetMode.Looptype == iTween.LoopType.pingPong )
		{
			ColorCount++;
			if(ColorCount==2)
			{
				ColorCount = 0;
				iTween.StopByName(this.gameObject,"Color");
				if (ColorSetMode.PingPongOneCompleteColse==true)
				{
					this.gameObject.SetActive(false); 
				}
			}
			return;
		}
		if(ColorSetMode.PingPongOneCompleteColse==true && ColorSetMode.Looptype == iTween.LoopType.none)
			this.gameObject.SetActive(false); 
		
	}

	/// <summary>
	/// Fades from the shown colour to To_Color; _ColorPingPong then fades back to the colour
	/// recorded in Awake over the same time.
	/// </summary>
	public void ColorPingPongOne(Color To_Color,float ColorTime)
	{
		iTween.StopByName(this.gameObject,"Color");
		PingPongTime=ColorTime;
		PingPongColor = OriginalColor;
		iTween.ValueTo(gameObject, iTween.Hash(
			"name" , "Color",
			"from" , GetColorValue(),
			"to" , To_Color,
			"time" ,  ColorTime,
			"onupdate" , "ColorValueSet",
			"oncomplete" , "_ColorPingPong"
		));
	}
	/// <summary>
	/// Same two-leg fade, but the return leg ends at From_Color; the first leg still starts from
	/// the shown colour, not from From_Color.
	/// </summary>
	public void ColorPingPongOne(Color From_Color,Color To_Color,float ColorTime)
	{
		iTween.StopByName(this.gameObject,"Color");
		PingPongTime=ColorTime;
		PingPongColor = From_Color;
		iTween.ValueTo(gameObject, iTween.Hash(
			"name" , "Color",
			"from" , GetColorValue() ,
			"to" ,  To_Color,
			"time" ,  ColorTime,
			"onupdate" , "ColorValueSet",
			"oncomplete" , "_ColorPingPong"
		));
	}
	/// <summary>
	/// Return leg; it has no oncomplete, so the sequence ends after two fades.
	/// </summary>
	void _ColorPingPong()
	{
		iTween.ValueTo(gameObject, iTween.Hash(
			"name" , "Color",
			"from" , GetColorValue() ,
			"to" , PingPongColor,
			"time" , PingPongTime,
			"onupdate" , "ColorValueSet"
		));
	}

	/// <summary>
	/// Writes one colour to the component MyRendererMode names, looking it up on every call. Mesh
	/// sets the material property named by MaterialType, CanvasGroup takes only the alpha, and None
	/// writes nothing.
	/// </summary>
	void ColorValueSet(Color ColorValue)
	{		
		switch (MyRendererMode)
		{
		case RendererMode.Sprite:
			{
				GetComponent<SpriteRenderer>().color = ColorValue;
				break;
			}
		case RendererMode.Mesh:
			{
				// Renderer.material gives this object its own material instance, so the tint does
				// not reach other objects that share the material.
				GetComponent<Renderer>().material.SetColor(ColorSetMode.MaterialType, ColorValue);
				break;
			}
		case RendererMode.Image:
			{
				GetComponent<Image>().color = ColorValue;
				break;
			}
		case RendererMode.Text:
			{
				GetComponent<Text>().color = ColorValue;
				break;
			}
		case RendererMode.Text3D:
			{
				GetComponent<TextMesh>().color = ColorValue;
				break;
			}
		case RendererMode.CanvasGroup:
			{
				GetComponent<CanvasGroup>().alpha = ColorValue.a;
				break;
			}
		}
	}

	Color GetColorValue()
	{
		// Value returned in None mode, where there is no component to read.
		Color ColorValue = new Color(0.5f,0.5f,0.5f,0.5f);
		switch (MyRendererMode)
		{
		case RendererMode.Sprite:
			{
				ColorValue = GetComponent<SpriteRenderer>().color;
				break;
			}
		case RendererMode.Mesh:
			{
				ColorValue = GetComponent<Renderer>().material.GetColor(ColorSetMode.MaterialType);
				break;
			}
		case RendererMode.Image:
			{
				ColorValue = GetComponent<Image>().color;
				break;
			}
		case RendererMode.Text:
			{
				ColorValue =  GetComponent<Text>().color;
				break;
			}
		case RendererMode.Text3D:
			{
				ColorValue = GetComponent<TextMesh>().color;
				break;
			}
		case RendererMode.CanvasGroup:
			{
				// CanvasGroup has no colour, so its alpha is wrapped in white for the tweens.
				ColorValue = new Color(1,1,1,GetComponent<CanvasGroup>().alpha);
				break;
			}
		}
		return ColorValue;
	}
}
