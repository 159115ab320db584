using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIFlow : MonoBehaviour {

	//editor vars
	public bool listEdit = true;

	//used to hold a single chart of flows
	[System.Serializable]
	public class Flow{
		public string flowName;
		public bool show;
		public bool playFlowSequentailly;
		public List<FlowEvent> newEvent = new List<FlowEvent>();
	}
	
	public List<Flow> flowChart = new List<Flow>(); //used to hold multiple flows in a game
	public List<FlowEvent> eventsToAction = new List<FlowEvent> ();		//allows for a list of actions to take place such as in a Flow

	//To Remove a flow from  the list.
	public void RemoveFlowChart(int pos)
	{
		listEdit=true;
		flowChart.RemoveAt (pos);
	}
	//To a flowAdd a new flow to the list
	public void AddNewFlowChart()
	{
		listEdit = true;
		Flow newflow = new Flow();
		flowChart.Add (newflow);
	}

	//Add a new flow to the list
	public void AddNewFLowEvent()
	{
		// Despite its name, this adds a new empty flow, the same as AddNewFlowChart.
		listEdit = true;
		Flow newflow = new Flow();
		flowChart.Add (newflow);
	}

	//Add the event in a particular position on the flow chart
	public void AddNewFLowEvent(int pos)
	{
		listEdit = true;

		FlowEvent newEvent = new FlowEvent ();
		// Always inserts into the first flow, so flowChart must hold at least one flow.
		flowChart [0].newEvent.Insert (pos, newEvent);
	}
	//Add a new event to a chart at the selected position
	public void AddNewFLowEvent(int chart, int eventPos)
	{
		listEdit = true;

		FlowEvent newEvent = new FlowEvent ();
		flowChart [chart].newEvent.Insert (eventPos, newEvent);
	}
	//Remove a selected event
	public void RemoveFlowEvent(int chart, int pos)
	{
		listEdit = true;

		flowChart [chart].newEvent.RemoveAt (pos);
	}
	
	//Get a flow from the list by name
	public Flow GetFlow (string flowName)
	{
		// When no flow has the name, a new empty Flow is returned instead of null, so playing an
		// unknown name does nothing.
		Flow foundFlow = new Flow();
		
		foreach(Flow item in flowChart)
		{
			// The first flow with a matching name wins, so duplicate names leave later flows
			// unreachable by name.
			if(item.flowName == flowName)
			{
				foundFlow = item;
				break;
			}
		}
		return foundFlow;
	}

	//start a flow and wait for its completion, usefull if you need to start another flow after the 
	//end of another and you dont know how long that flow will take.
	public IEnumerator PlayFlowAndWait (string flowName)
	{
		Flow requestedFlow = GetFlow(flowName);
		// Only waits for this flow's own coroutine. Flows started by StartNewFlow events inside it
		// keep running on their own.
		yield return StartCoroutine (StartFlow (requestedFlow));
		yield return null;
		
	}

	
	//Play a flow at the reqeuested position in the list
	public void PlayFlow (int flow)
	{
		// flow must be a valid index into flowChart, or this throws.
		Flow requestedFlow = flowChart[flow];
		StartCoroutine (StartFlow (requestedFlow));
	}

	public IEnumerator PlayFlowAndWait (int flow)
	{
		Flow requestedFlow = flowChart[flow];
		yield return StartCoroutine (StartFlow (requestedFlow));
		yield return null;
	}


	//play the provided flow based on the name of the flow passed back
	public void PlayFlow (string flowName)
	{
		Flow requestedFlow = GetFlow (flowName);
		StartCoroutine (StartFlow (requestedFlow));
	}
	//from the editor so you can test the flows
	public void PlayFlowFromEditor(int pos)
	{
		string name = flowChart[pos].flowName;
		// Plays by name, so with duplicate names this plays the first matching flow, not
		// necessarily the one at pos.
		PlayFlow(name);
	}

	//REAL WORK STARTS HERE

	//iterate the provided flow and action all those settings
	public IEnumerator StartFlow (Flow requestedFlow)
	{
		//iterate the flow, it should have a list of events to play so we will do the following
		foreach(FlowEvent fEvent in requestedFlow.newEvent)
		{
			//depending on which action type is requested we will call one of the following
			//for the most par most call the actions from here using the methods defined in each
			//element script on the obejct

			switch (fEvent.newAction) {

			case Action.AnimateIn :
				//if a gui element is provided.
				if(fEvent.guielement != null)
				{
					//make sure the object is active
					if(!fEvent.guielement.gameObject.active)
						{
							// Activates the element first, because a coroutine-free call on an
							// inactive object would leave its tweens on a hidden object.
							fEvent.guielement.gameObject.SetActive(true);
						}
					//Use the open method on GUIElement to animate this gameObject
					fEvent.guielement.AnimateIn();
					//if we need to wait for competion of the flow, to for this item to complete its action
					//usefull if using backgrounds for example or menu sections
					if(requestedFlow.playFlowSequentailly == true)
					{
						//use the total playback time of the object to determine when to continue
						//numerous Events can be wait for completion if playFlowSequentailly = true
						yield return new WaitForSeconds(fEvent.guielement.animationIn.totalPlaybackTime);
					}
				}
				break;
			case Action.AnimateOut:
				//the same as AnimateIn except will call the AnimateOut method of GUIElement
				if(fEvent.guielement != null)
				{
					if(!fEvent.guielement.gameObject.active)
						{
							fEvent.guielement.gameObject.SetActive(true);
						}
					fEvent.guielement.AnimateOut();
					if(requestedFlow.playFlowSequentailly == true)
					{
						yield return new WaitForSeconds(fEvent.guielement.animationOut.totalPlaybackTime);
					}
				}
				break;
			case Action.Highlight:
				//the same as AnimateIn except will call the Highlight method of GUIElement
				if(fEvent.guielement != null)
				{
					if(!fEvent.guielement.gameObject.active)
						{
							fEvent.guielement.gameObject.SetActive(true);
						}
					fEvent.guielement.Highlight();
					if(requestedFlow.playFlowSequentailly == true)
					{
						yield return new WaitForSeconds(fEvent.guielement.animatehighlight.totalPlaybackTime);
					}
				}
				break;
			case Action.Delay:
				//this will wait the required delay inbetween actions in a flow chart
				yield return new WaitForSeconds(fEvent.time);
				break;
			case Action.PlaySound:
				//future use
				break;
			case Action.InvokeMethod:
				//fun bit, we can also trigger methods on other objects and script inside flows
				//this lets you chain whole new callbacks between objects on your GUIs.
				if(fEvent.receiver != null)
				{
					if(!fEvent.receiver.active)
					{
						fEvent.receiver.SetActive(true);
					}
					// SendMessage reaches every script on the receiver that has a method with this
					// name.
					fEvent.receiver.SendMessage(fEvent.methodToInvoke);
				}
				break;
			case Action.StartNewFlow:
				//starts a new flow if provide the name
				//this allows for infinite recursion, use carefully!
				PlayFlow(fEvent.nameOfFlow);
				break;
			case Action.GameObjectActiveState:
				//this allows you to change the active state of a game object in the middle of a flow
				//to hide special effects or GUI elements during for example gameplay.
				if(fEvent.receiver != null)
				{
					fEvent.receiver.SetActive(fEvent.goActiveState);
				}
				break;
			case Action.MasterAudio:
				// Only null is skipped, so an empty group name is still passed to PlaySound.
				if(fEvent.groupName != null)
				{
					AudioController.Instance.PlaySound(fEvent.groupName);
				}
				break;
			case Action.CanvasState:
				//this allows for turning canvases on/off during a flow chart
				if(fEvent.canvas != null)
				{
					fEvent.canvas.enabled = fEvent.canvasState;
				}
				break;
			case Action.Preset:
				//activate a preset for the object
				if(fEvent.guielement != null)
				{
					// preset is an index into that element's presets list.
					fEvent.guielement.UsePreset(fEvent.preset);
				}
				break;
			}
		}
		yield return null;
	}
	
	//lets keep track of each event we wang to run
	[System.Serializable]
	public class FlowEvent{
		//ref for the action to trigger
		public Action newAction;
		//If the action is to show an element reference that element here
		public GUIElement guielement;
		//used to store time for delay settings
		public float time;
		//another interesting feature, we can trigger the awake state of an object from a flow, this
		//provides a reference to the required object
		public GameObject receiver;
		public string methodToInvoke;
		public AudioSource audio;
		public string nameOfFlow;
		//keeps the on/vs off state for a gameobject action state change.  true will allow the object to awake
		//false will kill the object.
		public bool goActiveState;
		public string groupName;
		//keeps track of the allow on/off state for a canvas in a flow chart
		public Canvas canvas;
		//keeps track of the state to cause.  did i mention you can turn off Canvases during a flow chart...well, you can :)
		public bool canvasState;
		public int preset;
		public bool foldPresetGroups;
	}
	
	//audio sources for in and out animations
	[System.Serializable]
	public class AudioPlayer{

		public AudioSource audioIn;	//Audio source to play if used as an In animation
		public AudioSource audioOut;//Audio source to play if used as an Out animation
	}

	//Events we can track in a flow.  the events it is best to explore the complete demo scene
	[System.Serializable]
	public enum Action{AnimateIn, AnimateOut, Highlight, Delay, PlaySound, InvokeMethod, StartNewFlow, GameObjectActiveState, MasterAudio, CanvasState, Preset};
}
