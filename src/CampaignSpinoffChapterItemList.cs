/*
 * Builds the spinoff chapter map and keeps the map camera on it. On enable it sets the map sprite,
 * rebuilds the chapter tiles over several frames and zooms the camera from its start size to its
 * target size. Tiles sit in _itemList and are found by chapter index, so focusing and camera moves
 * first wait for, or check for, the tile. Tile clicks and world-map moves go to _objectOwner
 * through SendMessage. The fade coroutines drive the panel alpha, and the fade out deactivates
 * this object when it ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CampaignSpinoffChapterItemList : MonoBehaviour 
{
	public Camera _camera;

	public GameObject _objectOwner;

	public UIPanel _panel;
	public GameObject _objectMap;

	private Transform _transform;
	/// <summary>
	/// Only ActiveProcess sets this, and ColorFadeOutProcess reuses it, so a fade out lasts as long
	/// as the last fade in; before any fade in it is 0 and the fade out ends on its first frame.
	/// </summary>
	private float _fadeTime;

	// 이동 시키기.
	public float _movingSeconds = 0.5f;	
	public float _cameraInSeconds = 0.5f;
	public float _cameraStartSize = 1.6f;
	public float _cameraTargetSize = 1f;
	

	private List<SpinoffChapterItem> _itemList = new List<SpinoffChapterItem>();
	// Use this for initialization
	void Awake()
	{
		_transform = this.transform;
		// Both sizes are divided once in Awake; for example, a ratio of 2 turns the defaults 1.6
		// and 1 into 0.8 and 0.5.
		_cameraStartSize /= GameUtil.GetNguiResolutionRatio();
		_cameraTargetSize /= GameUtil.GetNguiResolutionRatio();
	}

	void OnEnable()
	{
		_objectMap.SendMessage("ChangeSpriteByPath", CampaignSpinoffModeData.GetCampaignSpinoffChapterBasicList()._lobbyMapPath);
		// The build is stopped by name before it restarts, so re-enabling never runs two builds
		// over the same list.
		StopCoroutine("CreateItemList");
		StartCoroutine("CreateItemList");
		StartCoroutine("CameraSizeEvent", 0.3f);
	}

	void ActiveProcess(float _seconds)
	{
		_fadeTime = _seconds;
		StopCoroutine("ColorFadeInProcess");
		StartCoroutine("ColorFadeInProcess");
	}

	void InActiveProcess()
	{
		StopCoroutine("ColorFadeOutProcess");
		StartCoroutine("ColorFadeOutProcess");
	}
	
	IEnumerator ColorFadeInProcess()
	{
		float _currentTime = 0f;

		while( true )
		{
			_currentTime += Time.deltaTime;

			// Past the fade time, alpha is set to exactly 1, so the fade never ends on a
			// fractional rate such as 0.97.
			if( _currentTime > _fadeTime)
			{
				SetColor(1f);
				break;
			}
			else 
			{
				float _rate = _currentTime/_fadeTime;
				SetColor( _rate );
			}
			yield return null;
		}
	}
	
	IEnumerator ColorFadeOutProcess()
	{
		float _currentTime = 0f;

		while( true )
		{
			_currentTime += Time.deltaTime;

			if( _currentTime > _fadeTime)
			{
				SetColor(0);
				break;
			}
			else
			{
				// This mirrors the fade in: at half of _fadeTime, alpha is 1 - 0.5 = 0.5.
				float _rate = 1f - _currentTime/_fadeTime;
				SetColor( _rate );
			}
			yield return null;
		}
		// Deactivation happens only if the loop finishes; stopping this coroutine partway leaves
		// the object active at a partial alpha.
		this.gameObject.SetActive(false);
	}

	void SetColor( float _alpha )
	{
		_panel.alpha = _alpha;
	}

	/// <summary>
	/// A linear search on each item's chapter index, not its list position; it returns null when no
	/// tile holds that index.
	/// </summary>
	SpinoffChapterItem GetChapterItem(int _index)
	{
		for(int a = 0; a < _itemList.Count; ++a)
		{
			if( _itemList[a].GetObjectIndex() == _index) return _itemList[a];
		}
		return null;
	}

	IEnumerator CreateItemList()
	{
		// Existing tiles are hidden before the rebuild, and the one-frame yield below comes before
		// any tile is reused or added.
		if( _itemList.Count != 0)
		{
			for( int a = 0, b = _itemList.Count; a < b; ++a)
			{
				GameObject _objectTile = _itemList[a].GetObjectTile();
				
				if( _objectTile != null )
				{
					_objectTile.SetActive(false);					
				}
			}
		}

		yield return null;
		
		List<CampaignSpinoffChapterBasic> _createList = CampaignSpinoffModeData.GetChapterBasicList();
		
		for( int i = 0; i < _createList.Count; ++i)
		{
			if( _createList[i] != null)
			{
				// A limited chapter gets no tile when it is not playable, when no event date data
				// exists for its index, or when CheckEvent(true) fails.
				if( _createList[i]._type == CampaignTileType.CSOT_LIMITED)  // 이벤트 CSOT_LIMITED일땐 EventIndex 값을 체크해서 기간이 지난건 타일 생성을 시키지 않는다.)
				{
					if( _createList[i].IsPlayAble() == false)
						continue;
					
					GameUtil.Log("_createList[i] CSOT_LIMITED Tile index = " + _createList[i]._index );
					EventDateData _eventDate = EventDateManager.GetEventDateData(SpecialEventType.SET_BIRTH_BATTLE, _createList[i]._index);
					
					if( _eventDate == null){ continue; }
					
					if( _eventDate.CheckEvent(true) == false){ continue; }
				}
			}
			
			// Because lookup is by chapter index, a known chapter updates its tile in place and
			// only a new index adds an item.
			SpinoffChapterItem _item = GetChapterItem(_createList[i]._index);
			
			if( _item == null)
			{
				_itemList.Add( new SpinoffChapterItem(_createList[i]._index, _transform, _objectOwner));	
			}
			else
			{
				_item.SetObjectIndex(_createList[i]._index);
				
				_item.UpdateTile();
			}

			// The build yields at i = 0, 6, 12 and so on, spreading tile creation over frames;
			// entries skipped by continue do not reach this yield.
			if( i%6 == 0)
				yield return null;
		}
	}

	void OnItemClick( CampaignSpinoffChapterBasic _chapterBasic)
	{
		// Messages are dropped while the owner is inactive in the hierarchy.
		if(_objectOwner.activeInHierarchy == false) return;

		_objectOwner.SendMessage("OnSelectChapter", new CampaignSpinoffLobbyData(_chapterBasic, null));
	}	

	void OnMoveWorldMap(Vector3 _position)
	{
		if(_objectOwner.activeInHierarchy == false) return;

		_objectOwner.SendMessage("OnMoveObject", _position);
	}

	/// <summary>
	/// Maps a point through the map camera's viewport into the GUI-layer camera's world space; a
	/// point at viewport (0.5, 0.5) on the map comes out at the GUI camera's centre.
	/// </summary>
	Vector3 ConvertBackGroundToGUIPos( Vector3 _backPos)
	{
		Camera _cameraLobby = NGUITools.FindCameraForLayer( LayerMask.NameToLayer( "GUI"));
						
		Vector3 _worldToViewPortPoint = _camera.WorldToViewportPoint( _backPos);
						
		return _cameraLobby.ViewportToWorldPoint( _worldToViewPortPoint);
	}

	void SetFocusChapterByChapterIndex(int _chapterIndex)
	{
		// An index is rejected only when it is more than the chapter count: with 5 chapters, 6 is
		// refused and 5 passes.
		if( _chapterIndex-1 >= CampaignSpinoffModeData.GetChapterBasicList().Count)
		{
			return;
		}
		
		StartCoroutine("StartFocusChapter", _chapterIndex);
	}

	IEnumerator StartFocusChapter(int _chapterIndex)
	{
		// The item list fills over several frames, so this waits until the target tile exists
		// before focusing on it. Tiles are found by chapter index: a skipped limited chapter
		// leaves no place in the list.
		while( GetChapterItem(_chapterIndex) == null)
		{
			yield return null;
		}
		
		Transform _transformTile = GetChapterItem(_chapterIndex).GetTileTransfrom();
		
		// The camera jumps to the tile at once, with no easing, unlike CameraMovingEvent.
		_camera.transform.localPosition = _transformTile.localPosition;
	}

	void StartChapterMovingEvent(int _chapterIndex)
	{
		// With no tile for the index, the move is skipped and any move already running is left
		// alone.
		if( GetChapterItem(_chapterIndex) == null)
		{
			return;
		}
		
		StopCoroutine("CameraMovingEvent");
		StartCoroutine("CameraMovingEvent", _chapterIndex);
	}

	IEnumerator CameraMovingEvent(int _chapterIndex)
	{
		Vector3 _startPos = _camera.transform.localPosition;
		Vector3 _targetPos = GetChapterItem(_chapterIndex).GetTileTransfrom().localPosition;

		float _currentTime = 0f;

		while( true )
		{
			_currentTime += Time.deltaTime;
			
			if( _currentTime > _movingSeconds)
			{
				_camera.transform.localPosition = _targetPos;
				break;
			}
			else 
			{
				// The eased factor 1 - cos(t·π/2) starts slowly: at half of _movingSeconds it is
				// about 0.29, so the camera has covered about 29% of the distance.
				_camera.transform.localPosition = _startPos - (_startPos - _targetPos) * (1f - Mathf.Cos( _currentTime/_movingSeconds * (Mathf.PI/2)));
			}
			yield return null;
		}
	}
	
	IEnumerator CameraSizeEvent(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		
		// The zoom waits for as long as IsNotChangeLevel() reports true.
		while( LoadingManager.IsNotChangeLevel() == true)
		{
			yield return null;
		}

		_camera.orthographicSize = _cameraStartSize;
		
		float _currentTime = 0f;
		
		while( true )
		{
			_currentTime += Time.deltaTime;
			
			if( _currentTime > _cameraInSeconds)
			{
				_camera.orthographicSize = _cameraTargetSize;
				break;
			}
			else 
			{
				// The zoom uses the same curve: with sizes 1.6 to 1 at ratio 1, the size at the
				// halfway point is 1.6 - 0.6 × 0.29 ≈ 1.42.
				_camera.orthographicSize = _cameraStartSize - (_cameraStartSize - _cameraTargetSize) * (1f - Mathf.Cos( _currentTime/_cameraInSeconds * (Mathf.PI/2)));
			}
			yield return null;
		}
	}

	void CameraSizeEventProcess()
	{
		// This starts the zoom with no delay, and it does not stop a zoom that is already running.
		StartCoroutine("CameraSizeEvent", 0f);
	}
}
