/*
 * Exposes the app id and package name set in the inspector through a static Instance that is set
 * in Awake. It builds a store link for the current platform and forwards message and review
 * requests to a TJAPPInterface component on the same object.
 */
using UnityEngine;

public class TJAPP : TJAPI {
	public string appId;
	public string packageName;


	private static TJAPP Instance;
	#region 同步函数
	private void Awake(){
		Instance = this;
	}
	#endregion

	#region 同步基础函数
	public static string AppId{
		get{ 
			return Instance.appId;
		}
	}

	public static string PackageName{ 
		get{ 
			return Instance.packageName;
		}
	}
	/// <summary>
	/// On iPhone the link uses the app id and on Android the package name. Every other platform
	/// gets a search link built from the package name.
	/// </summary>
	public static string AppUrl{
		get{
			switch (Application.platform) {
			case RuntimePlatform.IPhonePlayer:
				return "https://itunes.apple.com/app/id" + AppId;
			case RuntimePlatform.Android:
				return "https://play.google.com/store/apps/details?id=" + PackageName;
			default:
				return "https://www.baidu.com/s?wd=" + PackageName;
			}
		}
	}
	#endregion

	#region 静态函数
	#region 唯一积极函数
	public static void ShowMessage(string msg) {
		TJAPPParam param = new TJAPPParam ();
		param.msg = msg;
		Instance. GetComponent<TJAPPInterface> ().ShowMessage (param);
	}

	public static void ReviewApp(){
		TJAPPParam param = new TJAPPParam ();
		// The app id travels to the interface in param.id.
		param.id = AppId;
		Instance. GetComponent<TJAPPInterface> ().ReviewApp (param);
	}
	#endregion
	#endregion
}
