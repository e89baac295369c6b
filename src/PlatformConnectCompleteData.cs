using UnityEngine;
using PmangPlus.Unity;
using System.Collections.Generic;

/*
•    connecter_user_srl(Guest 계정멱등성 삭제 시 새로이 설정한 대표계정의 USN )
•    conflict_yn(멱등성 삭제여부 Y/N)
•    member.member_id (연동된 멱등성 아이디) 
•    member.login_status (로그인 여부) 
•    member.last_logged_time (마지막 로그인 시간) 
•    member.last_updated_time (마지막 수정 시간) 
 * response_code :	HTTP Response Code	Integer	HTTP Response Code
result :	Result	void	반환형이 void 이므로 값이 들어오지 않음
*/
public class PlatformConnectCompleteData//서버에 연결 을 성공하면 들어오는 데이터 
{
	private string _memberId = string.Empty;
	private string _conflictYN = string.Empty;
	private string _connecterUserSRL = string.Empty;
	/// <summary>
	/// Reads the account link success reply; fields that are missing or of another type stay empty
	/// or become null.
	/// </summary>
	public PlatformConnectCompleteData( string _msg )
	{
		Dictionary<string, object> dic = PmangPlus.Unity.JSON.FromJson<Dictionary<string, object>>(_msg);

		if( dic.ContainsKey ("value" ) )
		{
			Dictionary<string, object> dicValue = dic ["value"] as Dictionary<string, object> ;

			if( dicValue != null )
			{
				object o = null;

				//connecter_user_srl
				if(PlatformClassData.GetParameter("connecter_user_srl",dicValue,ref o )) 
				{
					// "as string" gives null if connecter_user_srl arrives as a number, so callers
					// may see null, not empty.
					_connecterUserSRL  = o as string ;
				}

				//conflict_yn
				if(PlatformClassData.GetParameter("conflict_yn",dicValue,ref o )) 
				{
					_conflictYN  = o as string ;
				}

				//member_id
				if(dicValue.TryGetValue("member",out o )) 
				{
					// o already holds the member value from TryGetValue; indexing again reads the
					// same entry.
					Dictionary<string, object> dicMember = dicValue ["member"] as Dictionary<string, object> ;
					if( dicMember != null )
					{
						if(PlatformClassData.GetParameter("member_id",dicMember,ref o )) 
						{
							// member_id may come as a number of any type or as a string.
							_memberId  = System.Convert.ToString( o );
							GameUtil.Log(" PPPlugin _memberId : " +  _memberId );
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// 멤버아이디 가져온다 
	/// </summary>
	public string GetMemberId(  )
	{
		return _memberId;
	}

	/// <summary>
	/// 멱등성 삭제여부 Y/N
	/// </summary>
	public string GetConflictYN( )
	{
		return _conflictYN;
	}

	/// <summary>
	/// 새로이 설정한 대표계정의 USN 
	/// </summary>
	public string GetConnectuserSRL()
	{
		return _connecterUserSRL;
	}

}
