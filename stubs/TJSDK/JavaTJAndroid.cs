// Stand-in for the phone's Java side, class com.tj.sdk.TJAndroid, which AndroidJavaClass calls: toasts and
// dialogs write a line, meta-data comes from a table that the host fills, and saved data is kept in the
// app context's store.
using System.Collections.Generic;
using UnityEngine;

namespace com.tj.sdk {
	public class Context {
		public readonly Dictionary<string, object> store = new Dictionary<string, object> ();
	}

	public static class TJAndroid {
		/// <summary>
		/// The app's meta-data, as its manifest would hold it.
		/// </summary>
		public static readonly Dictionary<string, string> MetaData = new Dictionary<string, string> ();
		private static readonly Context context = new Context ();

		public static void ShowMessage(string msg){
			Debug.Log ("Toast: " + msg);
		}

		public static void ReviewApp(string market){
			Debug.Log ("Review the app in " + market);
		}

		public static void NativeShare(string image){
			Debug.Log ("Share " + image);
		}

		public static void QuitDialog(){
			Debug.Log ("Quit dialog");
		}

		public static string GetMetaID(string id){
			return MetaData.GetValueOrDefault (id);
		}

		public static Context UnityContext(){
			return context;
		}

		public static Context ApplicationContext(){
			return context;
		}

		public static void SaveData(Context c, string key, object value){
			c.store [key] = value;
		}

		public static string LoadDataString(Context c, string key){
			return (string)c.store.GetValueOrDefault (key);
		}

		public static int LoadDataInt(Context c, string key){
			return (int)c.store.GetValueOrDefault (key, 0);
		}

		public static float LoadDataFloat(Context c, string key){
			return (float)c.store.GetValueOrDefault (key, 0f);
		}

		public static bool LoadDataBoolean(Context c, string key){
			return (bool)c.store.GetValueOrDefault (key, false);
		}
	}
}
