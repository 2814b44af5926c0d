/*
 * Runs a store screen through the Prime31 billing plugin: Start initialises it with a key and asks
 * for the inventory of five product IDs, and results arrive through static events subscribed while
 * enabled. Each returned purchase either hides the first button or adds coins to the saved
 * totalMoney preference. Each left click is hit-tested against five GUITexture buttons, and a hit
 * starts a purchase of the matching entry in IntegerInApps.Instance.allSkus.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class JStore : MonoBehaviour {
	/// <summary>
	/// Holds the last instance whose Start has run, giving other scripts a static handle to it.
	/// </summary>
	public static JStore mee;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;
	public GUITexture btn5;
	bool mgamesclicked = false;
	public GameObject storeObj;
	// Use this for initialization
	void Start () {
		mee = this;
		
		checkLocks();
		
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		string[] skus = new string[] {"com.norvatec.texastruckdrive.noads",
			"com.norvatec.texastruckdrive.minibox",
			"com.norvatec.texastruckdrive.toolbox",
			"com.norvatec.texastruckdrive.bagofcoins",
			"com.norvatec.texastruckdrive.heavybox"};
		GoogleIAB.init(key);
		GoogleIAB.queryInventory(skus);
		
	}
	/// <summary>
	/// Handlers are attached here and detached in OnDisable, so a disabled or destroyed store stops
	/// receiving plugin callbacks; the two lists must stay paired.
	/// </summary>
	void OnEnable () {
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
	}
	void OnDisable () {
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
	}
	void checkLocks(){
		
	}
    void purchaseFailedEvent( string error, int err )
    {
		string[] skus = new string[] {"com.norvatec.texastruckdrive.noads",
			"com.norvatec.texastruckdrive.minibox",
			"com.norvatec.texastruckdrive.toolbox",
			"com.norvatec.texastruckdrive.bagofcoins",
			"com.norvatec.texastruckdrive.heavybox"};
		
		
	}
			
	void queryInventoryFailedEvent( string error )
	{
		 
	}

	
	// Query done--list of all purchases for this user, and all SKU data
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Each purchase record is handled on its own, so the amounts add up: a list holding the
		// minibox and heavybox products raises totalMoney by 10000 + 75000 = 85000, and that
		// credit is applied again on every later successful query that returns them.
		foreach(var item1 in purchases)
		{
			if(item1.productId == "com.norvatec.texastruckdrive.noads")
			{
				btn1.gameObject.SetActive(false);		
			}
			
			if(item1.productId == "com.norvatec.texastruckdrive.minibox")
			{
				// A missing key reads as 0, so the first credit starts from zero.
				int tempMoney1 = PlayerPrefs.GetInt("totalMoney");
				PlayerPrefs.SetInt("totalMoney", tempMoney1 + 10000);
			}
			
			if(item1.productId == "com.norvatec.texastruckdrive.toolbox")
			{
				int tempMoney2 = PlayerPrefs.GetInt("totalMoney");
				PlayerPrefs.SetInt("totalMoney", tempMoney2 + 30000);
			}
			
			if(item1.productId == "com.norvatec.texastruckdrive.bagofcoins")
			{
				int tempMoney3 = PlayerPrefs.GetInt("totalMoney");
				PlayerPrefs.SetInt("totalMoney", tempMoney3 + 50000);
			}
			
			if(item1.productId == "com.norvatec.texastruckdrive.heavybox")
			{
				int tempMoney4 = PlayerPrefs.GetInt("totalMoney");
				PlayerPrefs.SetInt("totalMoney", tempMoney4 + 75000);
			}
		}
		checkLocks();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
	    {
	        MovingControls(Input.mousePosition);
	    }
	}
	/// <summary>
	/// The checks are independent ifs, so a click inside overlapping button rectangles starts more
	/// than one purchase; button N buys allSkus[N-1].
	/// </summary>
	void MovingControls(Vector2 position){	
		if(btn1.GetScreenRect().Contains(position))
		{
			print("noads.........");
			 GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[0] );
			 Debug.Log("Btn Click1");         
		}
		if(btn2.GetScreenRect().Contains(position))
		{
			Debug.Log("Btn Click2");
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[1] );
		}
		
		if(btn3.GetScreenRect().Contains(position))
		{
			Debug.Log("Btn Click3");
			 GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[2] );
		}
		if(btn4.GetScreenRect().Contains(position))
		{
			 GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[3] );
			  Debug.Log("Btn Click4");
		}
		if(btn5.GetScreenRect().Contains(position))
		{
			 GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[4] );
			 Debug.Log("Btn Click5");  
		}	
	}
		
}
