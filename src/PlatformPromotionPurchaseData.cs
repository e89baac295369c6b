/*
 * Reads a promotion-purchase callback whose value is a JSON array of purchase entries and turns
 * each entry into a PurchasePaymentData, kept in arrival order in an internal list. Each entry is
 * also logged in full. Entries with a non-empty product id are reported to
 * AppsflyerTrackingManager. Only five of the parsed fields reach PurchasePaymentData;
 * purchased_time and store_product_type are only logged.
 */
using UnityEngine;
using System.Collections.Generic;
using PmangPlus.Unity;

public class PlatformPromotionPurchaseData 
{
	//    “data”: [
	//    	{
	//    		“store_product_id”: “dia_0001”, AOS google product id , IOS apple product id 
	//    		“store_product_type”: “IAP”,
	//    		“purchased_time”: 1375531652362, 
	//    		“developer_payload”: “[0] nonce값이 들어온다”,
	//    		“user_payload”: “fail”,
	//    		“pay_id”:”1234”,
	//		“purchase_token”, “SDIFJDIJIKDNIU"
	//	}
	//	]


	long	purchased_time;// "purchased_time": 1375531652362,
	string	store_product_id = string.Empty ;// "store_product_id": "dia_0001",
	string	developer_payload  = string.Empty ;//"developer_payload": "[0] arggsdg",
	string	user_payload = string.Empty ;// "user_payload": "fail",
	string	pay_id = string.Empty ;// "pay_id": "1234",
	string	purchase_token = string.Empty;// "purchase_token": "",
    
	string	transaction_id = string.Empty ;// "transaction_id": "",
	string	store_product_type = string.Empty ;//"store_product_type": "IAP",



	List< PurchasePaymentData > _data = new List< PurchasePaymentData >();

	public PlatformPromotionPurchaseData(string _msg)
	{
		GameUtil.Log("PlatformPromotionPurchaseData : " + _msg );
		Dictionary<string, object> dic = PmangPlus.Unity.JSON.FromJson<Dictionary<string, object>>(_msg);

		if( dic.ContainsKey ("value" ) )
		{
			// Here value must be an array, unlike the connect and price responses where it is an
			// object. Any other shape makes the cast null and leaves the list empty.
			List<object> l = dic ["value"] as List<object> ;

			if( l != null )
			{
				for( int i =0, iCount=l.Count;i< iCount;++i)
				{
					Dictionary<string, object> dic2 = l[i] as Dictionary<string, object>;
					object o = null;

					//store_product_id
					if(PlatformClassData.GetParameter("store_product_id",dic2,ref o )) 
					{
						store_product_id  = o  as string ;
					}

					//purchased_time
					if(PlatformClassData.GetParameter("purchased_time",dic2,ref o )) 
					{
						// The timestamp is rendered to text and reparsed, so either a numeric or a
						// string JSON value works; 1375531652362 becomes that long. If parsing
						// fails, TryParse leaves 0.
						long.TryParse(o.ToString( ) ,out purchased_time );
					}

					//developer_payload
					if(PlatformClassData.GetParameter("developer_payload",dic2,ref o )) 
					{
						developer_payload  = o as string ;
					}

					//user_payload
					if(PlatformClassData.GetParameter("user_payload",dic2,ref o )) 
					{
						user_payload  = o as string ;
					}

					//pay_id
					if(PlatformClassData.GetParameter("pay_id",dic2,ref o ))
					{
						pay_id  = o as string ;
					}

					//purchase_token
					if(PlatformClassData.GetParameter("purchase_token",dic2,ref o ))
					{
						purchase_token  = o as string ;
					}

					//transaction_id
					if(PlatformClassData.GetParameter("transaction_id",dic2,ref o )) 
					{
						transaction_id  = o as string ;
					}

					//store_product_type
					if(PlatformClassData.GetParameter("store_product_type",dic2,ref o ))
					{
						store_product_type  = o as string ;
					}


					GameUtil.Log("store_product_id : " + store_product_id + 
						" purchased_time : " + purchased_time.ToString( ) + 
						" developer_payload : " + developer_payload + 
						" user_payload : " + user_payload + 
						" pay_id : " + pay_id + 
						" purchase_token : " + purchase_token + 
						" transaction_id : " + transaction_id + 
						" store_product_type : " + store_product_type
					);
                    if (!string.IsNullOrEmpty(store_product_id))
                    {
                        AppsflyerTrackingManager.OnTrackEvent(store_product_id);
                    }

					// The argument order is payload, token, transaction id, pay id, product id,
					// which differs from the field order above.
					_data.Add( new PurchasePaymentData( developer_payload , purchase_token , transaction_id , pay_id , store_product_id   ));
				}
			}
		}



	}

	/// <summary>
	/// Returns the internal list itself, so changes made by a caller affect this object's data.
	/// </summary>
	public List< PurchasePaymentData > GetPurchasePaymentDataList( )
	{
		return _data;
	}
}
