/*
 * Turns a store price response into side effects only. For each product id the caller asks for,
 * the price string under value.price is handed to PlatformManager's price table and to
 * BillingManager. The struct keeps no fields, so constructing it is the whole job.
 */
using UnityEngine;
using System.Collections.Generic;
using PmangPlus.Unity;


public struct PlatformPriceLocalizationData
{
//    {
//  "response_code": 200,
//  "result": 0,
//  "value": {
//    "price": {
//      "pua_hilark_hd": "8000.0 KRW",
//      "pua_hilark01": "6800.0 KRW",
//      "pua_hilark_li_0": "930.0 KRW",
//      "pua_hilark_li_1": "3150.0 KRW",
//      "pua_hilark_li_2": "9730.0 KRW",
//      "pua_hilark_li_3": "15500.0 KRW"
//    }
//  }
//}


	public PlatformPriceLocalizationData( string[] _productId , string _msg )
	{
		Dictionary<string, object> dic = PmangPlus.Unity.JSON.FromJson<Dictionary<string, object>>(_msg);

		if( dic.ContainsKey ("value" ) )
		{
			Dictionary<string, object> dic2 = dic ["value"] as Dictionary<string, object> ;

			if( dic2 != null )
			{
				object o = null;

				//price

				if (dic2.ContainsKey("price"))
				{
					Dictionary<string, object> dicPrice = dic2["price"] as Dictionary<string, object>;
					if (dicPrice != null)
					{
						//setup _productIdPriceDictionary
						for (int i = 0, iCount = _productId.Length; i < iCount; ++i)
						{
							string productId = _productId[i];
							string productPrice = string.Empty;
							// An id that is absent from the price map is passed over without a
							// log. A value that is present but empty, or not a string, is logged
							// instead of stored.
							if (PlatformClassData.GetParameter(productId, dicPrice, ref o))
							{
								// The price is kept exactly as the server formats it, for example
								// "6800.0 KRW" for pua_hilark01, and that same text goes to both
								// managers.
								productPrice = o as string;

								if (string.IsNullOrEmpty(productPrice))
								{
									GameUtil.Log("GetPrameter fail  poductIc : " + productId);
								}
								else
								{
									//plugin _price[productId] = "KRW 5000.00"
									PlatformManager.AddPriceInfoDictionary(productId, productPrice);

									//change data
                                    BillingManager.Instance.SetDataBasicByPpgPrice(productId, productPrice);

                                }

							}
						}
					}
				}


            }

        }
	}

}
