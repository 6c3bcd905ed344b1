/*
 * Analytics front end. Awake stores a static Instance and caches every TJGAInterface component on
 * its object. Event, PageBegin and PageEnd each build a TJGAParam with the given id and pass it to
 * each cached interface in turn. The player id comes from the device's unique identifier, and the
 * channel id comes from the inspector field.
 */
using UnityEngine;

public class TJGA : TJAPI {
	public string channelId;

	private static TJGAInterface[] Interfaces;
	#region 同步函数
	public static string PlayerId{
		get{
			return SystemInfo.deviceUniqueIdentifier;
		}
	}


	public static string PlayerName{
		get{
			return "player";
		}
	}

	public static string ChannelId{
		get{
			return Instance.channelId;
		}
	}
	#endregion

	#region Native

	private static TJGA Instance=null;
	#endregion

	#region Code
	#region 同步函数
	private void Awake()
	{
		Instance=this;
		// The list is cached only once, so interfaces added later are never called. Any broadcast
		// made before this Awake finds Interfaces still null.
		Interfaces = Instance.GetComponents<TJGAInterface> ();
	}
	#endregion
	#region 静态函数

	public static void Event(string id)
	{
		TJGAParam param = new TJGAParam ();
		param.id = id;
		foreach(TJGAInterface interf in Interfaces){
			// Each call is wrapped on its own. An exception from one interface is logged, and the
			// remaining interfaces still receive the event.
			try{
				interf.Event (param);
			}catch(System.Exception exce){
				Debug.LogException (exce);
			}
		}
	}

	public static void PageBegin(string id)
	{
		TJGAParam param = new TJGAParam ();
		param.id = id;
		foreach(TJGAInterface interf in Interfaces){
			try{
				interf.PageBegin (param);
			}catch(System.Exception exce){
				Debug.LogException (exce);
			}
		}
	}

	public static void PageEnd(string id)
	{
		TJGAParam param = new TJGAParam ();
		param.id = id;
		foreach(TJGAInterface interf in Interfaces){
			try{
				interf.PageEnd (param);
			}catch(System.Exception exce){
				Debug.LogException (exce);
			}
		}
	}

	public static void StartLevel(string id)
	{

	}

	public static void FinishLevel(string id)
	{

	}

	public static void FailLevel(string id,string cause=null)
	{
		
	}

	public static void SetUserLevel(int lv)
	{
		
	}

	public static void Use(string id, float price, int num=1)
	{
		
	}
	public static void Bonus(string id, float price, int num=1)
	{
		
	}
	#endregion
	#endregion
}
