/*
 * Keeps a single analytics session running across scene loads. Awake makes the first instance the
 * singleton, creates the tracker from the prefab, starts a session and a heartbeat coroutine, and
 * marks itself to survive loads. Each LogEvent stops and restarts the session before sending its
 * event.
 */
using System.Collections;
using UnityEngine;

public class GoogleAnalyticsManager : MonoBehaviour
{
	private static GoogleAnalyticsManager	s_instance = null;
	
	public GameObject _googleAnalyticsPrefab;

	GoogleAnalyticsV3 _googleAnalytics;
	
	int _analyticsSessionHeartbeatCount;
	int _analyticsSessionTimeOutSec = 150; 

	public static GoogleAnalyticsManager instance
	{
		get
		{
			// Falls back to a scene search when no instance has registered; the result can still
			// be null, which is logged.
			if(null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(GoogleAnalyticsManager)) as GoogleAnalyticsManager;
				if(null == s_instance)
				{
					GameUtil.Log("GoogleAnalyticsManager Fail to Get");
				}
			}
			return s_instance;
		}
	}

	void Awake()
	{
		// A reloaded scene's copy gives way to the manager that lives on, so one session runs.
		if(null != s_instance && this != s_instance)
		{
			Destroy(gameObject);
			return;
		}
		s_instance = this;

		GameObject _object = Instantiate(_googleAnalyticsPrefab);
		_googleAnalytics = _object.GetComponent<GoogleAnalyticsV3>();
		_googleAnalytics.StartSession();
		StartCoroutine("Process");
		
		DontDestroyOnLoad(gameObject);
	}
	
	void OnApplicationQuit () 
	{
		// Cleared on quit, so the getter searches the scene again instead of returning this
		// instance.
		s_instance = null;
	}
	
	public void SetUserID(string _ppMemberId)
	{
		_googleAnalytics.SetUserIDOverride(_ppMemberId);
	}
	
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		_googleAnalytics.StopSession();
		
		_googleAnalytics.StartSession();

		_googleAnalytics.LogEvent(eventCategory, eventAction, eventLabel, value);
	}
	
	IEnumerator Process()
	{
		while(true)
		{
			// Every 150 seconds, sends a Heartbeat/Ping event labelled with a running count: 1, 2,
			// 3 and so on.
			yield return new WaitForSeconds(_analyticsSessionTimeOutSec);
			
			string 	eventCategory 	= "Heartbeat";
			string 	eventAction = "Ping";
			
			int	eventLabel = (++_analyticsSessionHeartbeatCount);
	
			LogEvent(eventCategory, eventAction, eventLabel.ToString(), 0);
		}
	}
}
