using System;
using System.Collections.Generic;

public class CallbackInfo {
	private Dictionary<TJAD.Result, Action> actions = new Dictionary<TJAD.Result, Action> ();

	public void Add(TJAD.Result result, Action action){
		Action added;
		actions.TryGetValue (result, out added);
		actions [result] = added + action;
	}

	/// <summary>
	/// Runs what was added for that result; nothing when none was.
	/// </summary>
	public void Run(TJAD.Result result){
		Action action;
		if (actions.TryGetValue (result, out action)) {
			action ();
		}
	}
}
