// Stand-in for the analytics service's SDK: writes each event and page with its id.
using UnityEngine;

public class Analytics : TJComponent, TJGAInterface {
	public void Event(TJGAParam param){
		Debug.Log ("GA: event " + param.id);
	}

	public void PageBegin(TJGAParam param){
		Debug.Log ("GA: page begin " + param.id);
	}

	public void PageEnd(TJGAParam param){
		Debug.Log ("GA: page end " + param.id);
	}
}
