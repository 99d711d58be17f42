/*
 * Keeps one billing object that is created on the first access to getSingle, which hands the key
 * string to RegisterGame and starts registration. Static entry points forward to instance methods
 * that give RegisterGame a success and a failure callback. Every success ends in
 * GotoUnLockProcess, which marks the user as paying, stores the price, closes all panels and
 * unlocks the UI. Failures show a failure panel instead.
 */
using UnityEngine;

public class LR_IAP : MonoBehaviour {

	private const string _gameBase64Char = "YOUR_BASE64_PUBLIC_KEY";

	private static LR_IAP _single = null;
	public static LR_IAP getSingle{
		get{
			if(_single == null){
				GameObject singleobj = new GameObject("LivingRoomInAppPurache");
				// The object survives scene loads, so the flag and price set during loading are
				// still there in LivingRoom.
				DontDestroyOnLoad(singleobj);
				_single = singleobj.AddComponent<LR_IAP>();
				_single.InitScript();
			}
			return _single;
		}
	}

	private bool _ispayuser = false;
	private string _price = string.Empty;
	
	void InitScript(){
		RegisterGame.setBase64Char(_gameBase64Char);

		Init();
	}
	public static bool IsPayUser(){
		return getSingle._ispayuser;
	}
	public static string getPrice(){
		return getSingle._price;
	}
	
	void setPayUser(){
		_ispayuser = true;
	}
	void setPrice(string price){
		_price = price;
	}
	public static void InitStanceBilling(){
		// Reading getSingle creates the instance and starts registration, so this call is what
		// sets billing up early.
		if(getSingle == null)Debug.LogError("app iap error ... ");
	}
	public static void QueryPrice(){
		if(getSingle == null){
			Debug.LogError("IAP not instance");
		}else getSingle.Query();
	}
	public static void BuyCommodity(){
		if(getSingle == null){
			Debug.LogError("IAP not instance");
		}else getSingle.Buy();
	}
	public static void RestoreBuy(){
		if(getSingle == null){
			Debug.LogError("IAP not instance");
		}else getSingle.Restore();
	}
	
	void Init(){
		RegisterGame.RegisterService(InitSuccess, InitFailed);
	}
	
	void Query(){
		RegisterGame.QuerySKUPrice(QuerySuccess, QueryFailed);
	}
	
	void Buy(){
		RegisterGame.BuyPayGame(BuySuccess, BuyFailed);
	} 
	void Restore(){
		RegisterGame.RegisterService(RestoreSuccess, RestoreFailed);
	}
	
	void InitSuccess(){
		GotoUnLockProcess();
	}
	void InitFailed(){
		// The price is read even when registration fails, so a later lock tap can skip the query
		// if the price is non-empty.
		setPrice(RegisterGame.getPrice());
	}
	
	void QuerySuccess(){
		setPrice(RegisterGame.getPrice());
		HG_NGUIScript.setUIPrice(getPrice());
		HG_NGUIScript.ProducePanels("PanelPay");
	}
	void QueryFailed(){
		HG_NGUIScript.ProducePanels("PanelGetFailed");
	}
	
	void BuySuccess(){
		GotoUnLockProcess();
	}
	void BuyFailed(){
		HG_NGUIScript.ProducePanels("PanelPayFailed");
	}
	
	void RestoreSuccess(){
		GotoUnLockProcess();
	}
	void RestoreFailed(){
		HG_NGUIScript.ProducePanels("PanelGetFailed");
	}
	
	void GotoUnLockProcess(){
		setPayUser();
		setPrice(RegisterGame.getPrice());
		HG_NGUIScript.ProducePanels(string.Empty);
		LR_UILock.MSGUnLockFunc();
	}
}
