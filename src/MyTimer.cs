/*
 * Keeps a timer object that is created on first use and survives scene loads, and counts unscaled
 * seconds while the app is not paused. It also starts coroutines that run an action after a delay
 * and can repeat it. Calls without an owner run on that timer object, while calls with an owner
 * MonoBehaviour end when that owner is destroyed.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Runs actions later, on its own object or on any MonoBehaviour, and keeps the game's TimePoint.
/// </summary>
public class MyTimer : MonoBehaviour {
	private float time=0;
	private static MyTimer _Timer=null;

	private float pausePoint=0;
	private static MyTimer Instance {
		get {
			if (_Timer == null) {
				_Timer = new GameObject ("MyTimer").AddComponent<MyTimer> ();
				DontDestroyOnLoad(_Timer);
			}
			return _Timer;
		}
	}

	private void Update(){
		time+=Time.unscaledDeltaTime;
	}

	/// <summary>
	/// On resume, the time since the pause point is subtracted from time. For example, pausing at
	/// 100 s and resuming at 160 s removes 60 s.
	/// </summary>
	private IEnumerator OnApplicationPause(bool pause){
			if (pause) {
				yield return new WaitForEndOfFrame();
				pausePoint=Time.unscaledTime;
			} else {
				yield return new WaitForEndOfFrame();
				time-=Time.unscaledTime-pausePoint;
			}
	}

	/// <summary>
	/// since start
	/// </summary>
	/// <value>The time point.</value>
	public static float TimePoint {
		get {
			return Instance.time;
		}
	}

	private static IEnumerator delayToDo(Action todo,float delay,float repeat){
		if (delay > 0) {
			yield return new WaitForSeconds (delay);
		}
		if (todo != null) {
			todo ();
		}
		if (repeat > 0) {
			while (true) {
				yield return new WaitForSeconds (repeat);
				if (todo != null) {
					todo ();
				} else {
					break;
				}
			}
		}

	}

	public static Coroutine Do(Action todo,float delay=0,float repeat=0){
		return Instance.StartCoroutine (delayToDo(todo,delay,repeat));
	}

	public static Coroutine Do(MonoBehaviour mb,Action todo,float delay=0,float repeat=0){
		if (mb != null) {
			return mb.StartCoroutine (delayToDo (todo, delay,repeat));
		} else {
			return Do (todo, delay, repeat);
		}
	}
}
