using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Holds five named animation lists plus saved layout presets. Each list is handed item by item to
/// GUIDreamsRuntime, which does the tweening.
/// </summary>
public class GUIElement : MonoBehaviour {

	[HideInInspector]
	public bool listEdit = false;
	private bool showPresets = false;

	public enum IsCanvasObject {
		No = 0,
		Yes = 1,
	}
	public IsCanvasObject isCanvasObject = IsCanvasObject.No;
	/// <summary>
	/// Cached in Start, so it is unset before Start runs.
	/// </summary>
	private Transform thisTransform;	//needed to prevent too many calls to the transform
	[HideInInspector]
	public RectTransform rectTransform;

	//Inspector variables
	public GUIElementAnimation animationIn;
	public GUIElementAnimation animationOut;
	public GUIElementAnimation animateOnDown;
	public GUIElementAnimation animateOnUp;
	public GUIElementAnimation animatehighlight;
	
	private Vector3 startPosition;

	/// <summary>
	/// Indexed by position in UsePreset and in flow Preset events, so reordering or removing
	/// entries changes which layout an existing flow applies.
	/// </summary>
	[SerializeField] public List<Presets> presets = new List<Presets>();
	
	[System.Serializable]
	public class Presets{
		public Quaternion savedRotation;
		public Vector3 savedPosition;
		public Vector3 savedScale;
		public bool usePosition;
		public bool useRotation;
		public bool useScale;
		public bool showPreset;
		public string presetDescription = "PRESET DESCRIPTION";
		public bool activeState = true;
	}
	
	[System.Serializable]
	public class GUIElementAnimation{
		public bool show = false;
		public bool animateOnStart = false;
		public float totalPlaybackTime = 0f;
		public float defaultTime = 1f;
		public bool cancelExisting = false;
		public List<AnimationData> elementAnimation = new List<AnimationData>();
	}
	
	public enum LoopType
	{
		PingPong,
		Clamp
	}
	public enum FillType
	{
		FromTo,
		To
	}
	
	//keep a list of the previous actions done
	//keep a list of the actions settings saved so that if they are changed the animation plays correctly
	[System.Serializable]
	public class AnimationData{
		
		//Type of Animation
		public AnimationEventType eventType;
		//Action settings

		public Vector3 rotation;				//use for rotation
		/// <summary>
		/// Used together with axis below.
		/// </summary>
		public float moveVal;					//Allows to move along anothers axis instead of its own
		public Vector3 scale;					//use for scale
		public Vector3 pos;						//use for position
		public float delay = 0f;				//used for delaying the start for an action
		public float time = 1f;					//base time for all events
		public float alphaTo;					//use for alpha is on CanvasGroup
		public float alphaFrom;					//use for alpha is on CanvasGroup
		public LeanTweenType easing;			//Required easing action for objects
		public AnimationCurve alphaCurve;		//allows for special keyframe editing for canvasAlphaGroup
		public string masterAudioGroupName;		//allows name of the group to play for the MasterAudio triggering.
		public string pfxlocation;
		public Image imageHolder;				//Image < Object change
		public string imageLocationAndName;		//Resources folder location

		//Action related to prefab
		public Action prefabAnimationEventType;	//Which prefab action to use
		/// <summary>
		/// The default points into a Resources subfolder, so the prefab must live under Resources
		/// to be loadable by this path.
		/// </summary>
		public string animationPrefabLocationAndName = "animationprefabs/";		//location in the resources folder - Please save to the required GUIPrefab Folder.
		
		//only used for cavas based PFX
		public CanvasPFXManager.DisplayOrder displayOrder;	//Renderering Order : Front or Back
		
		//Loop Data
		public bool loop = false;
		public LoopType looptype;		//PingPong or Clamp
		public int loopCount;
		
		//Used for local PFX Playback
		public ParticleSystem localPFX;			//Local PFX to trigger
		
		//Used for local prefab playback
		public GameObject referenceObject;		//We can trigger an event on a prefab
		/// <summary>
		/// Left empty by default, so a prefab event needs a method name set before it can invoke
		/// anything.
		/// </summary>
		public string methodToInvoke = "";		//Which method to trigger on this prefab
		
		public Axis axis;

		public FillType fillType;
		public float fillFrom;
		public float fillto;
		public Image fillImage;
		public RectTransform rectTransform;


	}
	
	/// <summary>
	/// Stored by index in serialized data, so inserting a value anywhere but the end shifts every
	/// saved event to a different type.
	/// </summary>
	public enum AnimationEventType{Position, RotateTo, RotateBy, Scale, Alpha, PlayLocalPFX, LocalCanvasPFX, CanvasPFX, 
		MasterAudio, ChangeImage, AnimationPrefab, Fill};
	
	//Action Related to prefabs
	public enum Action{AnimateIn, AnimateOut, AnimateUp, AnimateDown,Highlight};

	public enum Axis{Forward, Right, Left};
	
	/// <summary>
	/// Animations requested on start run here instead of through an external call, because other
	/// objects may not be initialised yet depending on script execution order.
	/// </summary>
	void Start () 
	{
		//	don't use GUIDreamsRuntime.Instance.Animate() when animating an object on Start()
		//	depending on the script execution order, objects may not be up and running
		//	and will not animate.  Changed to a Start function, we can guarantee the animation
		//	will happen on the object
		thisTransform = transform;
		
		//If this is a canvas object then we want to find and hold the rect transform for faster moving.
		if(isCanvasObject == IsCanvasObject.Yes)
		{
			// Must run before CheckAnimateOnStartCalls, because every Animate* method copies this
			// reference into its items.
			rectTransform = gameObject.GetComponent<RectTransform>();	//find this object's rect transform
		}
		//Check for an animations to autoPlay
		CheckAnimateOnStartCalls ();
	}

	/// <summary>
	/// Runs every list flagged animateOnStart in this fixed order: In, Out, Down, Up, Highlight. If
	/// several are flagged, later ones start in the same frame and their tweens can overlap.
	/// </summary>
	private void CheckAnimateOnStartCalls()
	{
		if(animationIn.animateOnStart)
		{
			AnimateIn();
		}
		if(animationOut.animateOnStart)
		{
			AnimateOut();
		}
		if(animateOnDown.animateOnStart)
		{
			AnimateOnDown();
		}
		if(animateOnUp.animateOnStart)
		{
			AnimateOnUp();
		}
		if(animatehighlight.animateOnStart)
		{
			Highlight();
		}
	}
	
	//used for editor
	//allows for creation of a new animation event, this will default to a position event, 
	//the event editor can be changed and values can be adjusted as needed.
	///<summary>
	/// Adds A new AnimationData In Event
	/// </summary>
	/// <param name="pos">Pos.</param>
	public void AddNewAnimationInEvent(int pos)
	{
		listEdit=true;		//flag for the editor list
		AnimationData tempData = new AnimationData();	//Create a new animation Event
		// New events inherit the list's defaultTime rather than AnimationData's own default of 1.
		tempData.time = animationIn.defaultTime;		//Set this event to the defailt time setup
		// pos must be between 0 and the list count inclusive, or Insert throws.
		animationIn.elementAnimation.Insert(pos, tempData);	//insert it into the correct position on the list
	}

	///<summary>
	/// Adds A new AnimationData Out Event
	/// </summary>
	/// <param name="pos">Pos.</param>
	public void AddNewAnimationOutEvent(int pos)
	{
		//Same functionality as above for AnimationOut Events
		listEdit=true;
		AnimationData tempData = new AnimationData();
		tempData.time = animationOut.defaultTime;		
		animationOut.elementAnimation.Insert(pos, tempData);
	}

	///<summary>
	/// Adds A new AnimationData Down Event
	/// </summary>
	/// <param name="pos">Pos.</param>
	public void AddNewAnimationDownEvent(int pos)
	{
		//Same functionality as above for AnimationDown Events
		listEdit=true;
		AnimationData tempData = new AnimationData();
		tempData.time = animateOnDown.defaultTime;		
		animateOnDown.elementAnimation.Insert(pos, tempData);
	}	

	///<summary>
	/// Adds A new AnimationData Up Event
	/// </summary>
	/// <param name="pos">Pos.</param>
	public void AddNewAnimationUpEvent(int pos)
	{
		//Same functionality as above for AnimationUp Events
		listEdit=true;
		AnimationData tempData = new AnimationData();
		tempData.time = animateOnUp.defaultTime;		
		animateOnUp.elementAnimation.Insert(pos, tempData);
	}	

	///<summary>
	/// Adds A new AnimationData Highlight Event
	/// </summary>
	/// <param name="pos">Pos.</param>
	public void AddNewHighlightEvent(int pos)
	{
		//Same functionality as above for Highlight Events
		listEdit=true;
		AnimationData tempData = new AnimationData();
		tempData.time = animatehighlight.defaultTime;	
		animatehighlight.elementAnimation.Insert(pos, tempData);
	}

	/// <summary>
	/// pos must be between 0 and presets.Count inclusive. New presets have usePosition, useRotation
	/// and useScale all false and activeState true, so applying one only activates the object.
	/// </summary>
	public void AddNewPreset(int pos)
	{
		listEdit=true;
		Presets tempData = new Presets();	
		presets.Insert(pos, tempData);
	}

	public void RemovePreset(Presets p)
	{
		listEdit=true;		//flag for the list in the editor
		// Removes by reference. If p is not in the list, nothing happens.
		presets.Remove (p);	//remove the selected event from the list
	}

	///<summary>
	/// Removes a movement event from the list when button is pressed in the editor
	/// </summary>
	/// <param name="pos">Position on the list of the action to remove.</param>
	public void RemoveInEvent(int pos)
	{
		listEdit=true;		//flag for the list in the editor
		// pos must be a valid index, or RemoveAt throws.
		animationIn.elementAnimation.RemoveAt (pos);	//remove the selected event from the list
	}
	///<summary>
	/// Removes a movement event from the list when button is pressed in the editor
	/// </summary>
	/// <param name="pos">Position on the list of the action to remove.</param>
	public void RemoveOutEvent(int pos)
	{
		//the same functionality in the AnimationInEvent(), only for the AnimationOut Events
		listEdit=true;
		animationOut.elementAnimation.RemoveAt (pos);
	}
	///<summary>
	/// Removes a movement event from the list when button is pressed in the editor
	/// </summary>
	/// <param name="pos">Position on the list of the action to remove.</param>
	public void RemoveDownEvent(int pos)
	{
		//the same functionality in the AnimationInEvent(), only for the AnimationDown Events
		listEdit=true;
		animateOnDown.elementAnimation.RemoveAt (pos);
	}
	///<summary>
	/// Removes a movement event from the list when button is pressed in the editor
	/// </summary>
	/// <param name="pos">Position on the list of the action to remove.</param>
	public void RemoveUpEvent(int pos)
	{
		//the same functionality in the AnimationInEvent(), only for the AnimationUp Events
		listEdit=true;
		animateOnUp.elementAnimation.RemoveAt (pos);
	}
	///<summary>
	/// Removes a movement event from the list when button is pressed in the editor
	/// </summary>
	/// <param name="pos">Position on the list of the action to remove.</param>
	public void RemoveHighlightEvent(int pos)
	{
		//the same functionality in the AnimationInEvent(), only for the Highlight Events
		listEdit=true;
		animatehighlight.elementAnimation.RemoveAt (pos);
	}

	///<summary>
	/// used for the editor window, when opened allows for a quickler view of the events
	/// </summary>
	public void HideAll()
	{
		//sets the bool show for all events to False so that only title bar is shown in the editor
		animationIn.show = false;
		animateOnDown.show = false;
		animateOnUp.show = false;
		animationOut.show = false;
		animatehighlight.show =false;
		//update the timing total in the editor
		UpdateAllTotalEventTimes();
	}

	/// <summary>
	/// Recomputes totalPlaybackTime for all five lists. GUIFlow waits on these totals when a flow
	/// plays sequentially, so stale values make flows wait the wrong time.
	/// </summary>
	private void UpdateAllTotalEventTimes()
	{
		//needed to update the total time value in each event section.  gets called to update the data in the inspector, the editior.
		UpdateTotalEventTimes(animationIn);
		UpdateTotalEventTimes(animationOut);
		UpdateTotalEventTimes(animateOnDown);
		UpdateTotalEventTimes(animateOnUp);
		UpdateTotalEventTimes(animatehighlight);
	}


	public bool ShowPresets()
	{
		return this.showPresets;
	}

	public void SetPresets(bool state)
	{
		this.showPresets = state;
	}

	/// <summary>
	/// Applies only the parts of the preset whose use flag is set, and always sets the active state
	/// last. preset must be a valid index into presets, or the lookup throws.
	/// </summary>
	public void UsePreset(int preset)
	{
		//get the correct preset
		Presets presetData = GetPreset(preset);
		//use any required position/rotation/scale settings
		if(presetData.usePosition)
		{
			if(isCanvasObject == IsCanvasObject.Yes)
			{
				// On canvas objects the position is treated as anchoredPosition3D, while on others
				// it is a world position. A preset must therefore be saved in the same mode it is
				// applied in.
				rectTransform.anchoredPosition3D = presetData.savedPosition;
			}else{
				transform.position = presetData.savedPosition;
			}
		}

		if(presetData.useRotation)
		{
			if(isCanvasObject == IsCanvasObject.Yes)
			{
				// Rotation is world rotation in both branches.
				rectTransform.rotation = presetData.savedRotation;
			}else{
				transform.rotation = presetData.savedRotation;
			}
		}

		if(presetData.useScale)
		{
			if(isCanvasObject == IsCanvasObject.Yes)
			{
				rectTransform.localScale = presetData.savedScale;
			}else{
				transform.localScale = presetData.savedScale;
			}
		}
		// This runs even when no other flag is set, so a preset with activeState false hides the
		// object.
		gameObject.SetActive(presetData.activeState);
	}

	private Presets GetPreset(int preset)
	{
		return presets[preset];
	}

	///<summary>
	/// Called when field data is changed.  Updates all event summaries with the new animation time
	/// </summary>
	/// <param name="animationEvent">Animation event.</param>
	public void UpdateTotalEventTimes(GUIElementAnimation animationEvent)
	{
		// Sums each item's delay plus its time, in list order. Looping items count time *
		// loopCount whatever the loop type. Example: delay 0.5 and time 1, then a loop with time
		// 0.2 and loopCount 3, gives 0.5 + 1 + 0.6 = 2.1.
		float totalTime = 0f;	//Flag to hold the total playback time.

		//Iterate throuh the current event lists.
		foreach (AnimationData item in animationEvent.elementAnimation)
		{  	
			//adds the delay time to the total playback time
			totalTime = totalTime + item.delay;
			//checks to see if the time should be updated and adds this to the flag
			if(item.loop)
			{
				if(item.looptype == LoopType.PingPong)
				{
					totalTime = totalTime + item.time*item.loopCount;
				}else{
					totalTime = totalTime + item.time*item.loopCount;
				}
			}else{
				//if not a loop, adds the time play back to the total playback time.
				totalTime = totalTime + item.time;
			}
		}
		//update the total playback time in the data to show in the editor.
		animationEvent.totalPlaybackTime = totalTime;
	}

	/// <summary>
	/// Saves localPosition, so MoveToStartPosition restores it relative to the same parent.
	/// </summary>
	public void SaveStartPosition ()
	{
		//This is needed to save the objects starting position for the animation.  i used this instead of the 
		//TweenObject script as it allows for a series of events to be played on this item
		startPosition = transform.localPosition;
	}
	
	public void MoveToStartPosition ()
	{
		//get the object to move back to its saved starting position
		transform.localPosition = startPosition;
	}
	
	public void AnimateOnDown ()
	{
		if (animateOnDown.cancelExisting) {
			// Cancels every LeanTween running on this gameObject, including ones started by other
			// lists, before the new ones begin.
			LeanTween.cancel(gameObject);
		}
		
		// Every item is started in the same call. Sequencing within the list comes only from each
		// item's delay.
		foreach (AnimationData item in animateOnDown.elementAnimation)
		{		
			item.rectTransform = rectTransform;		
			GUIDreamsRuntime.Instance.Animate (item, gameObject, isCanvasObject);			
		}
	}	
	
	public void AnimateOnUp ()
	{
		if (animateOnUp.cancelExisting) {
			LeanTween.cancel(gameObject);
		}
		
		foreach (AnimationData item in animateOnUp.elementAnimation)
		{			
			item.rectTransform = rectTransform;	
			GUIDreamsRuntime.Instance.Animate (item, gameObject, isCanvasObject);
		}
	}

	
	
	public void AnimateIn ()
	{
		if (animationIn.cancelExisting) {
			LeanTween.cancel(gameObject);
		}
		
		foreach (AnimationData item in animationIn.elementAnimation)
		{
			item.rectTransform = rectTransform;
			GUIDreamsRuntime.Instance.Animate (item, gameObject, isCanvasObject);
		}
	}
	
	/// <summary>
	/// Animate the object out.
	/// </summary>
	
	public void AnimateOut ()
	{
		if (animationOut.cancelExisting) {
			LeanTween.cancel(gameObject);
		}
		
		foreach (AnimationData item in animationOut.elementAnimation)
		{			
			item.rectTransform = rectTransform;
			GUIDreamsRuntime.Instance.Animate (item, gameObject, isCanvasObject);
		}
	}
	
	public void Highlight ()
	{
		
		if (animatehighlight.cancelExisting) {
			LeanTween.cancel(gameObject);
		}
		
		foreach (AnimationData item in animatehighlight.elementAnimation)
		{			
			item.rectTransform = rectTransform;
			GUIDreamsRuntime.Instance.Animate (item, gameObject, isCanvasObject);
		}
	}
}
