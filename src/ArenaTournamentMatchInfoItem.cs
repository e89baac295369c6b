/*
 * Draws one cell of a tournament bracket: a top slot for the match's first player and a bottom
 * slot for its second. Each slot has a name, a rank or battle result, a dimming overlay and a
 * favorite button. Other objects configure the cell through SendMessage setters (event trigger,
 * upper cell, top or bottom position, win counts) and then call SetData. SetData passes a decided
 * winner to the upper cell's SetTopPlayer or SetBottomPlayer and copies the round type and group
 * index there. The setters that write into the match info dereference it, so SetData must run on a
 * cell before it receives them.
 */
using UnityEngine;

public class ArenaTournamentMatchInfoItem : MonoBehaviour {

	public GameObject _objectEmptyState1;
	public GameObject _objectPlayerName1;
	public GameObject _objectPlayerRank1;
    public GameObject _objectPlayerDisable1;
    public GameObject _objectBattleResult1;
    public GameObject _objectFavoriteButton1;
    public GameObject _objectEmptyPlayer1;

	public GameObject _objectEmptyState2;
	public GameObject _objectPlayerName2;
	public GameObject _objectPlayerRank2;
    public GameObject _objectPlayerDisable2;
    public GameObject _objectBattleResult2;
    public GameObject _objectFavoriteButton2;
    public GameObject _objectEmptyPlayer2;

    public GameObject _objectRoundTitle;

    public Color _colorWinResultTop;
    public Color _colorWinResultBottom;

    public Color _colorLoseResultTop;
    public Color _colorLoseResultBottom;

    /// <summary>
    /// Compared with the cell's total win threshold in SetEmptyStateText; in the match round, only
    /// a cell whose threshold equals 3 shows next-round group titles in its empty slots.
    /// </summary>
    private const int ROUND2_WIN_COUNT = 3;

    /// <summary>
    /// _defaultWinCount plus _requireWinCount is the cell's threshold. A player whose WinCount
    /// exceeds it is passed up, and GetBattleResult receives it. Both values stay 0 until their
    /// setters run.
    /// </summary>
    private int _defaultWinCount = 0;
    private int _requireWinCount = 0;

    private GameObject _objectUpper = null;
    private GameObject _objectEventTrigger = null;

    private ArenaTournamentMatchInfo _matchInfo;
    /// <summary>
    /// Chooses whether a winner fills the upper cell's top slot (SetTopPlayer) or bottom slot
    /// (SetBottomPlayer); it starts as top.
    /// </summary>
    private bool _nextTopPosition = true;

	/// <summary>
	/// Public UI hook; the click is dropped while no event trigger is set or the trigger is
	/// inactive in the hierarchy.
	/// </summary>
	public void OnClickMatchInfo() {
        if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy) {
            _objectEventTrigger.SendMessage("OnClickMatchInfo", _matchInfo);
        }
	}

    void OnClickCheer(ArenaTournamentPlayerInfo _playerInfo) {
        if (_objectEventTrigger != null && _objectEventTrigger.activeInHierarchy) {
            _objectEventTrigger.SendMessage("OnClickCheer", _playerInfo);
        }
    }

    void SetEventTrigger(GameObject _objectEventTrigger) {
        this._objectEventTrigger = _objectEventTrigger;
    }

    void SetUpperObject(GameObject _objectUpper) {
        this._objectUpper = _objectUpper;
    }

    void SetNextTopPosition(bool _isSet) {
        _nextTopPosition = _isSet;
    }

    void SetDefaultWinCount(int _defaultWinCount) {
        this._defaultWinCount = _defaultWinCount;
    }

    void SetRequireWinCount(int _requireWinCount) {
        this._requireWinCount = _requireWinCount;
    }

	/// <summary>
	/// Hides every player-dependent object and removes both players from the stored match info; the
	/// favorite buttons are left as they are. It needs _matchInfo from an earlier SetData.
	/// </summary>
	void SetEmpty() {
		_matchInfo._player1 = null;
		_matchInfo._player2 = null;

		//검정 가림막
		_objectPlayerDisable1.SetActive (false);
		_objectPlayerDisable2.SetActive (false);

		//이름
		_objectPlayerName1.SetActive (false);
		_objectPlayerName2.SetActive (false);

		//랭킹
		_objectPlayerRank1.SetActive (false);
		_objectPlayerRank2.SetActive (false);

		//빈 상태 텍스트
		_objectEmptyState1.SetActive(false);
		_objectEmptyState2.SetActive(false);

		//전투 결과
		_objectBattleResult1.SetActive (false);
		_objectBattleResult2.SetActive (false);

        //공백 표시
        _objectEmptyPlayer1.SetActive(false);
        _objectEmptyPlayer2.SetActive(false);
	}

	/// <summary>
	/// Name, rank, result, empty-state and bye objects are only ever turned on here, so anything an
	/// earlier draw left active stays until SetEmpty. A slot counts as filled when its player is
	/// non-null and OwnerIndex is not 0.
	/// </summary>
	void SetData(ArenaTournamentMatchInfo _matchInfo) {
        this._matchInfo = _matchInfo;

        SetFavoriteButton();

        ArenaTournamentPlayerInfo _playerInfo1 = _matchInfo._player1;
        ArenaTournamentPlayerInfo _playerInfo2 = _matchInfo._player2;

        if (_playerInfo1 != null && _playerInfo1.OwnerIndex != 0) {
			_objectPlayerName1.SetActive (true);
			_objectPlayerName1.SendMessage ("SetText", _playerInfo1.Name);

            // The result is judged against the cell's threshold; ATBRT_NONE shows the rank text
            // instead of a result.
            int _battleResult = _playerInfo1.GetBattleResult(_defaultWinCount + _requireWinCount);
            if (_battleResult == (int)ArenaTournamentBattleResultType.ATBRT_NONE) {
				_objectPlayerRank1.SetActive (true);

				//순위
				_objectPlayerRank1.SendMessage ("SetText", LocalTextData.GetLocalText (3073).Replace ("@", _playerInfo1.Rank.ToString ()));
			} else {
				_objectBattleResult1.SetActive (true);
				_objectBattleResult1.SendMessage ("SetText", GetBattleResultText(_battleResult));

                SetBattleResultTextColor(_battleResult, _objectBattleResult1);
			}
        } else {
            SetEmptyStateText(_matchInfo, _objectEmptyState1, 1);
		}

		if (_playerInfo2 != null && _playerInfo2.OwnerIndex != 0) {
			_objectPlayerName2.SetActive (true);
			_objectPlayerName2.SendMessage ("SetText", _playerInfo2.Name);

            int _battleResult = _playerInfo2.GetBattleResult(_defaultWinCount + _requireWinCount);
            if (_battleResult == (int)ArenaTournamentBattleResultType.ATBRT_NONE) {
				_objectPlayerRank2.SetActive (true);

				//순위
                _objectPlayerRank2.SendMessage("SetText", LocalTextData.GetLocalText(3073).Replace("@", _playerInfo2.Rank.ToString()));
			} else {
				_objectBattleResult2.SetActive (true);
				_objectBattleResult2.SendMessage ("SetText", GetBattleResultText(_battleResult));

                SetBattleResultTextColor(_battleResult, _objectBattleResult2);
			}
		} else {
            SetEmptyStateText(_matchInfo, _objectEmptyState2, 2);
		}

        // With both slots filled, the higher WinCount decides the match. The loser is dimmed, and
        // the winner goes up only if it has more wins than the threshold. Example: threshold 2
        // with WinCounts 3 and 2 passes the top player up and dims the bottom; with 2 and 1 the
        // bottom is dimmed but nobody moves.
        if (_playerInfo1 != null && _playerInfo2 != null &&
            _playerInfo1.OwnerIndex != 0 && _playerInfo2.OwnerIndex != 0) {
            // 둘 다 값이 들어와 있음
            if (_playerInfo1.WinCount != _playerInfo2.WinCount) {
                // 이긴 횟수가 다름 -> 승패가 갈림
                bool _isUsr1Win = _playerInfo1.WinCount > _playerInfo2.WinCount;
                ArenaTournamentPlayerInfo _winPlayerInfo = _isUsr1Win ? _playerInfo1 : _playerInfo2;

                _objectPlayerDisable1.SetActive(!_isUsr1Win);
                _objectPlayerDisable2.SetActive(_isUsr1Win);

                if (_winPlayerInfo.WinCount > _defaultWinCount + _requireWinCount) {
                    // 다음 승자를 넘김
                    if (_objectUpper != null) {
                        if (_nextTopPosition) {
                            _objectUpper.SendMessage("SetTopPlayer", _winPlayerInfo);
                        } else {
                            _objectUpper.SendMessage("SetBottomPlayer", _winPlayerInfo);
                        }
                    }
                }
            } else {
                // 진 횟수를 따진다 -> 아직 무승부 상태
                _objectPlayerDisable1.SetActive(_playerInfo1.LoseCount != 0);
                _objectPlayerDisable2.SetActive(_playerInfo2.LoseCount != 0);
            }
        } else {
            // 한쪽이라도 정보가 없는 경우
            if (_playerInfo1 != null && _playerInfo1.OwnerIndex != 0) {
                // 플레이어1만 존재함
                _objectPlayerDisable2.SetActive(false);

                if (_playerInfo1.WinCount > _defaultWinCount + _requireWinCount) {
                    // 다음 승자를 넘김
                    if (_objectUpper != null) {
                        if (_nextTopPosition) {
                            _objectUpper.SendMessage("SetTopPlayer", _playerInfo1);
                        } else {
                            _objectUpper.SendMessage("SetBottomPlayer", _playerInfo1);
                        }
                    }
                } else {
                    // 아직 승자가 없거나 승자가 되기 위한 최소 승리횟수가 아님
                    _objectPlayerDisable1.SetActive(_playerInfo1.LoseCount != 0);
                }
            } else {
                // 어떤 플레이어 정보도 없는 경우
                int _winCount = GetWinCountByBattleEnd();

                // A missing player is marked as a bye once the rounds played, from
                // GetWinCountByBattleEnd, reach the threshold, or always when the threshold is 0.
                // Without tournament info the count is -1, so only a threshold of 0 shows the bye.
                if (_winCount >= _defaultWinCount + _requireWinCount || _defaultWinCount + _requireWinCount == 0) {
                    _objectEmptyPlayer1.SetActive(true);
                    _objectPlayerDisable1.SetActive(true);
                }
            }

            if (_playerInfo2 != null && _playerInfo2.OwnerIndex != 0) {
                // 플레이어2만 존재함: the top slot stays dimmed when it is a bye.
                _objectPlayerDisable1.SetActive(_objectEmptyPlayer1.activeSelf);

                if (_playerInfo2.WinCount > _defaultWinCount + _requireWinCount) {
                    // 다음 승자를 넘김
                    if (_objectUpper != null) {
                        if (_nextTopPosition) {
                            _objectUpper.SendMessage("SetTopPlayer", _playerInfo2);
                        } else {
                            _objectUpper.SendMessage("SetBottomPlayer", _playerInfo2);
                        }
                    }
                } else {
                    // 아직 승자가 없거나 승자가 되기 위한 최소 승리횟수가 아님
                    _objectPlayerDisable2.SetActive(_playerInfo2.LoseCount != 0);
                }
            } else {
                // 어떤 플레이어 정보도 없는 경우
                int _winCount = GetWinCountByBattleEnd();

                if (_winCount >= _defaultWinCount + _requireWinCount || _defaultWinCount + _requireWinCount == 0) {
                    _objectEmptyPlayer2.SetActive(true);
                    _objectPlayerDisable2.SetActive(true);
                }
            }
        }

        // The upper cell stores these in its own match info, so it must already have had SetData.
        // This runs on every draw, whether or not a winner was passed.
        if (_objectUpper != null) {
            _objectUpper.SendMessage("SetRoundType", _matchInfo._roundType);
            _objectUpper.SendMessage("SetGroupIndex", _matchInfo._groupIndex);
        }
	}

    void SetRoundType(int _roundType) {
        _matchInfo._roundType = _roundType;
    }

    void SetGroupIndex(int _groupIndex) {
        _matchInfo._groupIndex = _groupIndex;
    }

    /// <summary>
    /// SetTopPlayer and SetBottomPlayer are how a lower cell hands up its winner. They change the
    /// stored match info but draw nothing until UpdateData or SetData runs.
    /// </summary>
    void SetTopPlayer(ArenaTournamentPlayerInfo _playerInfo) {
        _matchInfo._player1 = _playerInfo;
    }

    void SetBottomPlayer(ArenaTournamentPlayerInfo _playerInfo) {
        _matchInfo._player2 = _playerInfo;
    }

    /// <summary>
    /// Redraws from the stored match info, picking up players and round data written by the setters
    /// above.
    /// </summary>
    void UpdateData() {
        SetData(_matchInfo);
    }

    /// <summary>
    /// _index is 1 for the top slot and 2 for the bottom; an _emptyStateIndex of -1 or a round type
    /// of ATMRT_NONE shows no text. Before the tournament info is loaded no round has started.
    /// </summary>
    void SetEmptyStateText(ArenaTournamentMatchInfo _matchInfo, GameObject _objectEmptyState, int _index) {
        // Round types other than ATMRT_MATCH and ATMRT_ROUND_16 fall through and leave the text
        // hidden.
        if (_matchInfo._emptyStateIndex != -1 && _matchInfo._roundType != (int)ArenaTournamentMatchRoundType.ATMRT_NONE) {
            if (_matchInfo._roundType == (int)ArenaTournamentMatchRoundType.ATMRT_MATCH) {
                // 매치 라운드 -> 전체 조 선수 대진표
                ArenaTournamentStep _step = ArenaTournamentManager.ArenaTournamentInfo == null ? ArenaTournamentStep.NONE : ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep();
                if ((int)_step < (int)ArenaTournamentStep.ATS_ROUND1_COUNT_8 && _defaultWinCount + _requireWinCount == ROUND2_WIN_COUNT) {
                    // 다음 라운드에서 비어있음
                    int _groupIndex = _matchInfo._emptyStateIndex + _index;

                    _objectEmptyState.SetActive(true);
                    _objectEmptyState.SendMessage("SetText", 
                        LocalTextData.GetLocalText(733).Replace("@", ArenaTournamentManager.GetGroupTitle(_groupIndex, ArenaTournamentMatchRoundType.ATMRT_ROUND_GROUP)));
                }
            } else if (_matchInfo._roundType == (int)ArenaTournamentMatchRoundType.ATMRT_ROUND_16) {
                // 16강 라운드 -> 조별 문구
                ArenaTournamentStep _step = ArenaTournamentManager.ArenaTournamentInfo == null ? ArenaTournamentStep.NONE : ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep();
                if ((int)_step < (int)ArenaTournamentStep.ATS_ROUND1_COUNT_16) {
                    // 아직 라운드에 돌입하지 않음
                    _objectEmptyState.SetActive(true);
                    // Here the slot index alone picks the round-of-16 group title.
                    _objectEmptyState.SendMessage("SetText",
                        LocalTextData.GetLocalText(733).Replace("@", ArenaTournamentManager.GetGroupTitle(_index, ArenaTournamentMatchRoundType.ATMRT_ROUND_16)));
                }
            }
        }
    }

    /// <summary>
    /// Sets the round title from the cell's total win threshold; it does nothing when no title
    /// object is assigned.
    /// </summary>
    void SetRoundTitle() {
        if (_objectRoundTitle != null) {
            int _winCount = _defaultWinCount + _requireWinCount;
            _objectRoundTitle.SendMessage("SetText", ArenaTournamentData.GetRoundTitleByWinCount(_winCount));
        }
    }

    void SetFavoriteButton() {
        if (_matchInfo._player1 != null && _matchInfo._player1.OwnerIndex != 0) {
            _objectFavoriteButton1.SetActive(true);
            _objectFavoriteButton1.SendMessage("SetButton", _matchInfo._player1);
        } else {
            _objectFavoriteButton1.SetActive(false);
        }

        if (_matchInfo._player2 != null && _matchInfo._player2.OwnerIndex != 0) {
            _objectFavoriteButton2.SetActive(true);
            _objectFavoriteButton2.SendMessage("SetButton", _matchInfo._player2);
        } else {
            _objectFavoriteButton2.SetActive(false);
        }
    }

    /// <summary>
    /// Maps each of the four result types to its local text; any other value, including ATBRT_NONE,
    /// gives an empty string.
    /// </summary>
    string GetBattleResultText(int _battleResult) {
        switch((ArenaTournamentBattleResultType)_battleResult) {
            case ArenaTournamentBattleResultType.ATBRT_WIN: return LocalTextData.GetLocalText(144);
            case ArenaTournamentBattleResultType.ATBRT_LOSE: return LocalTextData.GetLocalText(145);
            case ArenaTournamentBattleResultType.ATBRT_NONE_BATTLE_WIN: return LocalTextData.GetLocalText(788);
            case ArenaTournamentBattleResultType.ATBRT_NONE_BATTLE_LOSE: return LocalTextData.GetLocalText(813);
        }
        return string.Empty;
    }

    /// <summary>
    /// Estimates how many rounds have ended from the current step. It returns -1 without tournament
    /// info, 0 when the step is NONE or earlier, and otherwise half the distance from
    /// ATS_ROUND_WAIT, rounded toward zero. For example, a step four or five places past
    /// ATS_ROUND_WAIT gives 2.
    /// </summary>
    int GetWinCountByBattleEnd() {
        if (ArenaTournamentManager.ArenaTournamentInfo == null) {
            return -1;
        }

        ArenaTournamentStep _step = ArenaTournamentManager.ArenaTournamentInfo.GetCurrentStep();
        if ((int)_step > (int)ArenaTournamentStep.NONE) {
            return ((int)_step - (int)ArenaTournamentStep.ATS_ROUND_WAIT) / 2;
        }

        return 0;
    }

    /// <summary>
    /// Win and no-battle win share the win gradient, and lose and no-battle lose share the lose
    /// gradient; other values leave the text colors unchanged.
    /// </summary>
    void SetBattleResultTextColor(int _battleResult, GameObject _objectText) {
        switch((ArenaTournamentBattleResultType)_battleResult) {
            case ArenaTournamentBattleResultType.ATBRT_WIN: 
            case ArenaTournamentBattleResultType.ATBRT_NONE_BATTLE_WIN: 
                _objectText.SendMessage("SetTextTopGradation", _colorWinResultTop);
                _objectText.SendMessage("SetTextBottomGradation", _colorWinResultBottom);

                break;
            case ArenaTournamentBattleResultType.ATBRT_LOSE: 
            case ArenaTournamentBattleResultType.ATBRT_NONE_BATTLE_LOSE:  
                _objectText.SendMessage("SetTextTopGradation", _colorLoseResultTop);
                _objectText.SendMessage("SetTextBottomGradation", _colorLoseResultBottom);

                break;
        }
    }
}
