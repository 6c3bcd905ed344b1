/*
 * Wraps static methods of the Java class com.tj.sdk.TJAndroid through one shared AndroidJavaClass
 * handle. It also acts as a TJAPPInterface, so TJAPP can route messages and reviews here. The
 * handle is created in Awake only on Android, so every static method needs an Android player and
 * an earlier Awake. The typed save and load methods pass the application context to Java together
 * with the key.
 */
using UnityEngine;
using System.Collections.Generic;

public class TJAndroid: TJComponent, TJAPPInterface {

	private static AndroidJavaClass AJC;

	private void Awake(){
		if (Application.platform != RuntimePlatform.Android)
			return;
		AJC = new AndroidJavaClass ("com.tj.sdk.TJAndroid");
	}

	#region 同步函数
	/// <summary>
	/// Reviewapp in the Google Play store.
	/// </summary>
	public static void ReviewApp(){
		// Passes the Google Play store's package name as the only argument.
		AJC.CallStatic ("ReviewApp","com.android.vending");
	}

	public static void NativeShare(string image){
		AJC.CallStatic ("NativeShare",image);
	}

	public static void ShowMessage(string msg) {
		AJC.CallStatic ("ShowMessage",msg);
	}

	public static void QuitDialog(){
		AJC.CallStatic ("QuitDialog");
	}

	public static string GetMetaID(string id){
		return AJC.CallStatic<string> ("GetMetaID",id);
	}


	#region Data

	/// <summary>
	/// 当前Unity Activity
	/// </summary>
	/// <value>The unity context.</value>
	public static AndroidJavaObject UnityContext{
		get{
			return AJC.CallStatic<AndroidJavaObject> ("UnityContext");
		}
	}

	/// <summary>
	/// 当前Application Context
	/// </summary>
	/// <value>The application context.</value>
	public static AndroidJavaObject ApplicationContext{
		get{
			return AJC.CallStatic<AndroidJavaObject> ("ApplicationContext");
		}
	}

	#region save

	public static void SaveData(string key, string value)
	{
		// ApplicationContext is fetched from Java again on every save or load. Each value type
		// goes to the Java SaveData call with that argument type, and each Load method asks Java
		// for its own return type.
		AJC.CallStatic ("SaveData",ApplicationContext, key ,value);
	}

	public static string LoadDataString(string key)
	{
		return AJC.CallStatic<string> ("LoadDataString",ApplicationContext, key);
	}

	public static void SaveData(string key, int value)
	{
		AJC.CallStatic ("SaveData",ApplicationContext, key ,value);
	}

	public static int LoadDataInt(string key)
	{
		return AJC.CallStatic<int> ("LoadDataInt",ApplicationContext, key);
	}


	public static void SaveData(string key, float value)
	{
		AJC.CallStatic ("SaveData",ApplicationContext, key ,value);
	}

	public static float LoadDataFloat(string key)
	{
		return AJC.CallStatic<float> ("LoadDataFloat",ApplicationContext, key);
	}


	public static void SaveData(string key, bool value)
	{
		AJC.CallStatic ("SaveData",ApplicationContext, key ,value);
	}

	public static bool LoadDataBoolean(string key)
	{
		return AJC.CallStatic<bool> ("LoadDataBoolean",ApplicationContext, key);
	}

	#endregion
	#endregion
	#endregion

	#region 变量

	/// <summary>
	/// Builds a new one-entry list on every read, which names Android as the only supported
	/// platform.
	/// </summary>
	public List<RuntimePlatform> supportPlatforms{get{
			List<RuntimePlatform> supports=new List<RuntimePlatform> ();
			supports.Add (RuntimePlatform.Android);
			return supports;
		}}
	#endregion

	#region 实例接口
	public void ShowMessage(TJAPPParam param){
		ShowMessage (param.msg);
	}

	/// <summary>
	/// The param's id is not used, so the review always goes through the Play store call.
	/// </summary>
	public void ReviewApp(TJAPPParam param){
		ReviewApp ();
	}
	#endregion
}
