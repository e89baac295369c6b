using UnityEngine;
using System.Collections.Generic;
using PmangPlus.Unity;


/// <summary>
/// Reads the account link failure reply; all three values are strings and empty when absent.
/// </summary>
public class PlatformConnectFailData
{
//    {
//  "response_code": 400,
//  "result": 0,
//  "value": {
//    "result_code": "20012",
//    "error_timestamp": 1521024918135,
//    "result_msg": "Failed to validate id. Please include id.",
//    "error_message": "Failed to validate id. Please include id.",
//    "error_params": {}
//  }
//}


	private string _responseCode = string.Empty;//400 or 200 or.. 
	private string _resultCode = string.Empty;
	private string _result_msg = string.Empty;
		
    public PlatformConnectFailData( string _msg )
	{
		Dictionary<string, object> dic = PmangPlus.Unity.JSON.FromJson<Dictionary<string, object>>(_msg);

		//response_code(not value)
		object o = null;
		// response_code is at the root and read before "value", so it is filled even when "value"
		// is missing.
		if( PlatformClassData.GetParameter ("response_code",dic,ref o ) )
		{
			// ToString turns the numeric code into text, e.g. 400 becomes "400".
			_responseCode = o.ToString ();
		}
			
		if( dic.ContainsKey ("value" ) )
		{
			Dictionary<string, object> dicValue = dic ["value"] as Dictionary<string, object> ;

			if( dicValue != null )
			{

				//result_code
				if(PlatformClassData.GetParameter("result_code",dicValue,ref o )) 
				{
					// A result_code sent as a number gives null here rather than empty.
					_resultCode  = o as string ;
				}

				//result_msg
				if(PlatformClassData.GetParameter("result_msg",dicValue,ref o )) 
				{
					_result_msg  = o as string ;
				}
			}
		}
	}
		

	public string GetResponseCode( )
	{
		return _responseCode;
	}

	public string GetResultCode( )
	{
		return _resultCode;
	}

	public string GetResultMSG( )
	{
		return _result_msg;
	}

}
