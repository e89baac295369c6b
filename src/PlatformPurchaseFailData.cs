/*
 * Parses a failed-purchase response and reduces it to one localized message for the player. The
 * constructor reads the error fields from value, logs error_params, reads the top-level
 * response_code, and then picks a message from result_code and response_code. GetResultText only
 * returns that stored text. Nothing but the message is exposed, so the other fields serve logging.
 */
using UnityEngine;
using System.Collections.Generic;
using PmangPlus.Unity;

public class PlatformPurchaseFailData
{
//"result": 0,
//"value": {
//    "error_host": "dd"
//    "error_params": {
//    "purchased_time": 121312,
//        "store_product_id": "sdfsdf",
//  }
//    "error_timestamp": 1521023244202,
//    "result_code": "20025",
//    "result_msg": "sdfsdf",
//    "error_message": "sdfsdf"
//},
//"response_code": 400
//}

	private string result_code = string.Empty;
	private string error_timestamp = string.Empty;
	private string error_host = string.Empty;
	private string result_msg = string.Empty;
	private string error_message = string.Empty;
	private string response_code = string.Empty;
	private string _resultText = string.Empty;

	public PlatformPurchaseFailData( string _msg )
	{
        Dictionary<string, object> dic = PmangPlus.Unity.JSON.FromJson<Dictionary<string, object>>(_msg);

        if (dic.ContainsKey("value"))
        {
            Dictionary<string, object> dic2 = dic["value"] as Dictionary<string, object>;
            if (dic2 != null)
            {
                object obj = null;

                //result_code
                if (PlatformClassData.GetParameter("result_code", dic2, ref obj))
                {
                    result_code = obj as string;
                }


                //error_timestamp
                if (PlatformClassData.GetParameter("error_timestamp", dic2, ref obj))
                {
                    // ToString is used where the value may arrive as a number, such as
                    // error_timestamp. result_code and result_msg use as-string, so a non-string
                    // value for them becomes null.
                    error_timestamp = obj.ToString();
                }

                //error_host
                if (PlatformClassData.GetParameter("error_host", dic2, ref obj))
                {
                    error_host = obj.ToString();
                }

                //result_msg
                if (PlatformClassData.GetParameter("result_msg", dic2, ref obj))
                {
                    result_msg = obj as string;
                }

                //error_message
                if (PlatformClassData.GetParameter("error_message", dic2, ref obj))
                {
                    error_message = obj.ToString();
                }

                PPUtils.Log("GET error_params");
			   //error_params
                if (dic2.ContainsKey("error_params"))
                {
                    // The error_params values are only logged and do not affect the resulting
                    // text.
                    Dictionary<string, object> dicError = dic2["error_params"] as Dictionary<string, object>;

                    string errorPurchasedTime = string.Empty;
                    string errorProductId = string.Empty;

                    //purchased_time
                    if (PlatformClassData.GetParameter("purchased_time", dicError, ref obj))
                    {
                        errorPurchasedTime = obj.ToString();
                    }

                    //store_product_id
                    if (PlatformClassData.GetParameter("store_product_id", dicError, ref obj))
                    {
                        errorProductId = obj as string;
                    }

                    GameUtil.Log("PurchaseFail error_params" + " - purchased_time: " + errorPurchasedTime + " store_product_id : " + errorProductId);
                }
            }

            


            //response_code(not value)
            //"response_code": 400
            object o = null;
            // response_code sits beside value at the top level, so it is read from dic, not dic2;
            // the number 400 becomes "400" for the comparisons below.
            if (PlatformClassData.GetParameter("response_code", dic, ref o))
            {
                response_code = o.ToString();
            }
		}
		
		GameUtil.Log("PurchaseFail" +
			" - result_code: " + result_code + " error_timestamp : " + error_timestamp + " error_host : " + error_host
			+ " result_msg : " + result_msg + " error_message : " + error_message+ " response_code : " + response_code );


		// Message choice works as follows. Result "20000" with response "400" or "500" gives text
		// 5032 alone. "20000" with any other response gives the detailed text. "20025" gives text
		// 849. Every other code, including an empty one when value was missing, gives the detailed
		// text.
		if (result_code == "20000" ) 
		{
			if (response_code == "400" || response_code == "500" ) 
			{
				_resultText = LocalTextData.GetLocalText(5032 );
			}
			else 
			{
				// The detailed text is text 2502 followed by a PMANG ERR block. For result "20012"
				// and response "400", it reads text 2502, then lines with
				// FailResultToResponseCode("400") and FailResultToResultCode("20012").
				_resultText = LocalTextData.GetLocalText(2502 ) + string.Format ("\nPMANG ERR\n{0}\n{1}", 
					PlatformClassData.FailResultToResponseCode(response_code), 
					PlatformClassData.FailResultToResultCode(result_code));
			}

		} 
		else if (result_code == "20025" ) 
		{
			_resultText = LocalTextData.GetLocalText(849 );
		}
		else
		{
			_resultText = LocalTextData.GetLocalText(2502 ) + string.Format ("\nPMANG ERR\n{0}\n{1}", 
				PlatformClassData.FailResultToResponseCode(response_code), 
				PlatformClassData.FailResultToResultCode(result_code));
		}
	}
		

	/// <summary>
	///구매에 대한 실패에 대한 text반환 
	/// </summary>
	public string GetResultText( )
	{
		return _resultText;
	}
}
