/*
 * Gathers promotion purchases reported by the PmangPlus plugin, sends them one at a time to the
 * web server for billing checks, and queues popups for finished goods. When the app resumes at
 * load level 6 or higher, it registers the promotion and, after half a second, asks the plugin to
 * retry unfinished purchases. The plugin's reply is parsed into the purchase list, and the
 * CheckPurchase loop starts. Coroutines are started and stopped by the same string names, so
 * stopping by name cancels the running copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformPromotionManager : MonoBehaviour 
{
	/// <summary>
	/// Created on demand by Instance on a new GameObject; Awake keeps that object across scene
	/// loads.
	/// </summary>
	private static PlatformPromotionManager 			_instance;
	private List<PurchasePaymentData>					_promotionPurchaseList = new List<PurchasePaymentData>();
	private List<GoodsDataBasic> 						_finishPayGoodsList = new List<GoodsDataBasic>();

	public static PlatformPromotionManager Instance
	{
		get
		{
			if(_instance == null)
			{
				GameObject obj = new GameObject();
				if(obj != null)
				{
					obj.name = "_PlatformPromotionManager";
					_instance = obj.AddComponent<PlatformPromotionManager>();
				}
			}
			return _instance;
		}
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		GameUtil.AddDontDestroyObject(gameObject);
	}

	public void ReGameInit()
	{
		_promotionPurchaseList.Clear();
		_finishPayGoodsList.Clear();
		// Clearing both lists and stopping every coroutine leaves no check or popup loop running
		// on the emptied lists.
		StopAllCoroutines();
	}

	private void OnApplicationPause(bool pause)
	{
		if(LoadingManager.GetLoadLevel() < 6)
			return;
		if(pause == false)
			OnRegisterPromotion();
		else
			OnUnregisterPromotion();
		
	}

	public void OnRegisterPromotion()
	{
		PmangPlus.Unity.PPPlugController.Instance.RegisterPromotion();
		// Stopping first keeps only one delayed retry pending when resume fires again.
		StopCoroutine("ChekcPromotionPurchaseData");
		StartCoroutine("ChekcPromotionPurchaseData");
	}
	
	private System.Collections.IEnumerator ChekcPromotionPurchaseData()
	{
		yield return new WaitForSeconds(0.5f);
		PmangPlus.Unity.PPPlugController.Instance.RetryUnfinishedPurchase(GetHandler_GetRetryUnfinishedPurchase());
	}
	
	private void StartProcessCheckPurchase()
	{
		StopCoroutine("CheckPurchase");
		// With an empty list the loop stays stopped; a later plugin reply restarts it.
		if(_promotionPurchaseList.Count <= 0)
			return;
		StartCoroutine("CheckPurchase");
	}
	
	private void OnUnregisterPromotion()
	{
		PmangPlus.Unity.PPPlugController.Instance.UnregisterPromotion();
		StopCoroutine("CheckPurchase");
	}
	
	public void AddPromotionData(string _msg)
	{
		PlatformPromotionPurchaseData data = new PlatformPromotionPurchaseData(_msg);
		List<PurchasePaymentData> list = data.GetPurchasePaymentDataList();
		for(int i = 0, count = list.Count ; i < count ; ++i)
			AddPromotionPurchaseList(list[i]);
	}
	
	private static bool IsCash(string _productId)
	{
		if(BillingManager.Instance != null)
		{
			BillingDataBasic data = BillingManager.Instance.GetBillingDataBasicByProductId(_productId);
			if(data != null)
				return data.IsCash();
		}
		return false;
	}
	public void AddPromotionPurchaseList(PurchasePaymentData _data)
	{
		for(int i = 0, count = _promotionPurchaseList.Count ; i < count ; ++i)
		{
			// An entry counts as a duplicate only when both the pay id and the purchase token
			// match.
			if(_promotionPurchaseList[i]._pay_id == _data._pay_id && _promotionPurchaseList[i]._purchase_token == _data._purchase_token)
				return;
		}
		_promotionPurchaseList.Add(_data);
	}
	
	private System.Collections.IEnumerator CheckPurchase()
	{
		while(true)
		{
			while(!CheckAppStatus())
				yield return null;
			
			for(int i = 0, max = _promotionPurchaseList.Count ; i < max ; ++i)
			{
				
				// Finished and already-requested entries are skipped, and entries failing IsOk
				// cost one frame each.
				if(_promotionPurchaseList[i]._isFinish) continue;
				if(_promotionPurchaseList[i].IsOk())
				{
					if(_promotionPurchaseList[i]._isRequest) continue;
					
					// The flag is set before the request so the restarted loop does not send it
					// again; yield break then waits for OnComplitePromotionPurchase.
					_promotionPurchaseList[i]._isRequest = true;
					WebServerModule.instance.Request(new OnRetryCheckBillingRequestResult(_promotionPurchaseList[i], OnComplitePromotionPurchase));
					yield break;
				}
				else
				{
					GameUtil.Log("CheckPurchase Error - Code 1");
					yield return null;
				}
			}
			yield return new WaitForSecondsRealtime(1f);
		}
	}
	
	public void OnComplitePromotionPurchase()
	{
		StopCoroutine("CheckPurchase");
		StartCoroutine("CheckPurchase");
	}

	public void AddPurchaseFinishInfo(GoodsDataBasic _data)
	{
		_finishPayGoodsList.Add(_data);
		// The popup loop ends whenever the list empties, so only the first added item needs to
		// start it.
		if(_finishPayGoodsList.Count == 1)
			StartCoroutine("ShowPopupPurchaseInfo");
	}

	private System.Collections.IEnumerator ShowPopupPurchaseInfo()
	{
		while(true)
		{
			while(!CheckAppStatus())
				yield return null;
			
			if(FindObjectManager.instance)
			{
				if(_finishPayGoodsList.Count > 0)
				{
					GoodsDataBasic data = _finishPayGoodsList[0];
					GameObject promotion = FindObjectManager.instance.GetObject("PromotionInfoPopup");
					// The next item waits while the popup is still open, and it is checked again
					// every second.
					if(promotion != null && !promotion.activeInHierarchy)
					{
						promotion.SetActive(true);
						promotion.SendMessage("SetPromotionInfoPopup", data);
						_finishPayGoodsList.Remove(data);
						if(_finishPayGoodsList.Count <= 0)
							yield break;
					}
				}
				else
					yield break;
			}
			yield return new WaitForSeconds(1f);
		}
	}
	
	private bool CheckAppStatus()
	{
		if(LoadingManager.IsNotChangeLevel())
			return false;
		if(LoadingManager.GetLoadLevel() < 6)
			return false;
		return true;
	}

	private PmangPlus.Unity.PPEventHandler GetHandler_GetRetryUnfinishedPurchase()
	{
		// Both the success and the failure callbacks restart the check loop, so entries queued
		// earlier are still processed.
		return new PmangPlus.Unity.PPEventHandler( (string msg) => {
			AddPromotionData(msg);
			StartProcessCheckPurchase();
		},(string msg) => {
			GameUtil.Log(msg);
			StartProcessCheckPurchase();
		});
	}
}
