/*
 * Keeps a player's core account state: identity and platform login data, level and experience,
 * currencies, resources with recharge timers, inventory and deck limits, and client-side
 * preferences. The ByClient methods change a value locally; gold, escort gold, honor points,
 * medals and jewelry report positive gains to MissionManager. Those currency methods, along with
 * movement, both sword kinds and each level-up, call GameUtil.WebEventIssueCheck. Timers store a
 * seconds offset plus the DateTime.Now tick stamp from when they were set, and the remaining
 * seconds are worked out on each read. Tutorial progress, idle-mode choices, the main illustration
 * and story-talk clips go to PlayerPrefs under keys ending with _userIndex, so SetUserIndex must
 * run before any of those loads or saves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserDataBasic
{
	/// <summary>
	/// Clears only the account day, achievement score, info costume and comment, and the three
	/// story-talk clips; currencies, level and the rest of the state keep their values.
	/// </summary>
	public void ReGameInit()
	{
		_createAccountDay = 0;
		_achievementScore = 0;
		_infoCostumeCode = 0;
		_infoComment = string.Empty;
		_storyTalkBookSeason1Clip = string.Empty;
		_storyTalkBookSeason2Clip = string.Empty;
		_storyTalkBookSpinoffClip = string.Empty;
	}

	public int NewbieAttendanceRewardCount
	{
		get
		{
			return this._newbieAttendanceRewardCount;
		}
		set
		{
			this._newbieAttendanceRewardCount = value;
		}
	}

	public int NewbieAttendanceCurrentCount
	{
		get
		{
			return this._newbieAttendanceCurrentCount;
		}
		set
		{
			this._newbieAttendanceCurrentCount = value;
		}
	}

	public float CumulativePay
	{
		get
		{
			return _cumulativePay;
		}
		set
		{
			this._cumulativePay = value;
		}
	}

	public int DailyMissionRewardOrder
	{
		get
		{
			return this._dailyMissionRewardOrder;
		}
		set
		{
			this._dailyMissionRewardOrder = value;
		}
	}

	public int DevilCastleClearStage
	{
		get
		{
			return this._devilCastleClearStage;
		}
		set
		{
			this._devilCastleClearStage = value;
		}
	}

	public void SaveNewbieAttendancePlayerPrefs()
	{
		// The user index in each key keeps one account's counts apart from another's on the same
		// device.
		PlayerPrefs.SetInt("_newbieCurrentCount_" + this._userIndex.ToString(), this._newbieAttendanceCurrentCount);
		PlayerPrefs.SetInt("_newbieRewardCount_" + this._userIndex.ToString(), this._newbieAttendanceRewardCount);
		PlayerPrefs.Save();
	}

	public void LoadNewbieAttendancePlayerPrefs()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a user with nothing saved starts with
		// both counts at 0.
		string _key = "_newbieCurrentCount_" + this._userIndex.ToString();
		this._newbieAttendanceCurrentCount = PlayerPrefs.GetInt(_key);
		_key = "_newbieRewardCount_" + this._userIndex.ToString();
		this._newbieAttendanceRewardCount = PlayerPrefs.GetInt(_key);
	}

	public void LoadCollectionTutorialPlayerPrefs()
	{
		// Rebuilds the list from numbered chunks starting at chunk 1; clearing first drops
		// whatever was held before.
		this._tutorial.Clear();
		int _chunkNumber = 0;
		for (;;)
		{
			_chunkNumber++;
			string key = string.Concat(new string[]
			{
				"_collectionTutorialList_",
				_chunkNumber.ToString(),
				"_",
				this._userIndex.ToString()
			});
			string _chunk = PlayerPrefs.GetString(key);
			// A missing chunk reads as an empty string and ends the loop.
			if (string.IsNullOrEmpty(_chunk))
			{
				break;
			}
			string[] _parts = _chunk.Split(new char[]
			{
				','
			});
			for (int i = 0; i < _parts.Length; i++)
			{
				// Every saved entry ends with a comma, so the split leaves an empty last piece
				// that is skipped here.
				if (!string.IsNullOrEmpty(_parts[i]))
				{
					this._tutorial.Add(_parts[i]);
				}
			}
			// With the split size of 30, a full chunk of 30 entries splits into 31 pieces and
			// loading moves on to the next chunk. A chunk of 12 entries gives 13 pieces and ends
			// loading. A chunk of 29 gives 30 pieces and goes on to read the next, empty, chunk.
			if (_parts.Length < this._collectionSplitSize)
			{
				return;
			}
		}
	}

	public void SaveCollectionTutorialPlayerPrefs()
	{
		// Rewrites only the chunk holding the last entry. This relies on entries only being
		// appended, so the earlier chunks are full and already stored. Example with size 30: 31
		// entries give (31 - 1) / 30 = 1, so chunk key 2 gets entry 30 alone. 30 entries give 29 /
		// 30 = 0, so chunk 1 gets entries 0 to 29. An empty list writes an empty chunk 1.
		int _chunkIndex = Mathf.Max(0, this._tutorial.Count - 1) / this._collectionSplitSize;
		string key = "_collectionTutorialList_" + (_chunkIndex + 1).ToString() + "_" + this._userIndex.ToString();
		string _separator = ",";
		string _chunk = string.Empty;
		for (int i = _chunkIndex * this._collectionSplitSize; i < this._tutorial.Count; i++)
		{
			// Every entry, the last included, is followed by the separator, which the piece count
			// in LoadCollectionTutorialPlayerPrefs depends on.
			_chunk = _chunk + this._tutorial[i] + _separator;
		}
		PlayerPrefs.SetString(key, _chunk);
		PlayerPrefs.Save();
		GameUtil.Log(key + " : " + _chunk);
	}

	public void SetUserIndex(uint _index)
	{
		this._userIndex = _index;
	}

	public uint GetUserIndex()
	{
		return this._userIndex;
	}

	public void SetID(string _iid)
	{
		this._userID = _iid;
	}

	public string GetID()
	{
		return this._userID;
	}

	public void SetLeaderChar(uint _index)
	{
		this._userLeaderChar = _index;
	}

	public void SetLeaderFrame(int _code)
	{
		this._userLeaderFrame = _code;
	}

	public uint GetLeaderChar()
	{
		return this._userLeaderChar;
	}

	public int GetLeaderFrame()
	{
		return this._userLeaderFrame;
	}

	public void SetUserDataType(int _type)
	{
		this._userDataType = _type;
	}

	public int GetUserDataType()
	{
		return this._userDataType;
	}

	public void SetUserDataTypeRemainSeconds(int _seconds)
	{
		this._userDataTypeRemainSeconds = _seconds;
		this._userDataTypeCurrentTicks = DateTime.Now.Ticks;
	}

	public int GetUserDataTypeRemainSeconds()
	{
		// Elapsed ticks divided by 10,000,000 give whole seconds, and the result is clamped at 0
		// through a float Max. Example: 600 seconds set and 90.5 seconds passed returns 510.
		return (int)Mathf.Max(0f, this._userDataTypeRemainSeconds - (DateTime.Now.Ticks - this._userDataTypeCurrentTicks) / 10000000L);
	}

	public int GetCurrencyCountByElementType(int _type)
	{
		int _count = 0;
		// Types not listed return 0; jewelry returns the free and cash balances combined.
		switch ((ElementType)_type)
		{
		case ElementType.ET_GOLD:
			_count = this._userGold;
			break;
		case ElementType.ET_JEWELRY:
			_count = this.GetJewelry();
			break;
		case ElementType.ET_ESCORTSTONE:
			_count = this._userEscortGold;
			break;
		case ElementType.ET_MEDAL:
			_count = this._userMedal;
			break;
		case ElementType.ET_HONORPOINT:
			_count = this._userHonorPoint;
			break;
		}
		return _count;
	}

	public void AddGoldByClient(int _add)
	{
		this._userGold += _add;
		// Only gains are reported to MissionManager; spending with a negative _add skips the
		// mission report.
		if (_add > 0)
		{
			MissionManager.CompleteMission(MissionType.MT_TODAY, 7, _add);
		}
		GameUtil.WebEventIssueCheck();
	}

	public void SetGold(int _set)
	{
		this._userGold = _set;
	}

	public int GetGold()
	{
		return this._userGold;
	}

	public void AddEscortGoldByClient(int _add)
	{
		this._userEscortGold += _add;
		if (_add > 0)
		{
			MissionManager.CompleteMission(MissionType.MT_TODAY, 9, _add);
		}
		GameUtil.WebEventIssueCheck();
	}

	public void SetEscortGold(int _set)
	{
		this._userEscortGold = _set;
	}

	public int GetEscortGold()
	{
		return this._userEscortGold;
	}

	public void AddHonorPointByClient(int _add)
	{
		this._userHonorPoint += _add;
		if (_add > 0)
		{
			MissionManager.CompleteMission(MissionType.MT_TODAY, 13, _add);
		}
		GameUtil.WebEventIssueCheck();
	}

	public void SetHonorPoint(int _set)
	{
		this._userHonorPoint = _set;
	}

	public int GetHonorPoint()
	{
		return this._userHonorPoint;
	}

	public void AddMedalByClient(int _add)
	{
		this._userMedal += _add;
		if (_add > 0)
		{
			MissionManager.CompleteMission(MissionType.MT_TODAY, 12, _add);
		}
		GameUtil.WebEventIssueCheck();
	}

	public void SetMedal(int _set)
	{
		this._userMedal = _set;
	}

	public int GetMedal()
	{
		return this._userMedal;
	}

	public void AddExpByClient(uint _exp, bool _isMissionReward)
	{
		// At the level cap experience is not kept: it is reset to 0 and nothing else happens.
		if (UserLevelupInfoData.GetUserMaxLevel() <= this.GetLevel())
		{
			this._userExp = 0U;
			return;
		}
		// The threshold is read for the level as it stands before any level-up in this call.
		uint levelMaxExp = UserLevelupInfoData.GetLevelMaxExp(this.GetLevel());
		this._userExp += _exp;
		if (this._userExp >= levelMaxExp)
		{
			// Example: at level 3 with a threshold of 100 and 90 stored, adding 250 gives 340, so
			// the level becomes 4 and 240 carries over.
			this.SetLevel((short)(this.GetLevel() + 1));
			this._userExp -= levelMaxExp;
			if (LevelUpWindow.Instance != null)
			{
				// The window is given the level before the gain, read back after SetLevel.
				LevelUpWindow.Instance.StartLevelUp((short)(this.GetLevel() - 1), _isMissionReward);
			}
			MissionManager.CompleteMission(MissionType.MT_RATING, this.GetLevel(), 1);
			int levelBonusMovement = UserLevelupInfoData.GetLevelBonusMovement(this.GetLevel());
			this.AddMovementByClient(levelBonusMovement);
			// Calls itself with 0 experience so the carried-over amount is checked against the new
			// level's threshold. This repeats for each further level the remainder covers, and
			// once the cap is reached the remainder becomes 0.
			this.AddExpByClient(0U, _isMissionReward);
			GameUtil.WebEventIssueCheck();
		}
	}

	public uint GetExp()
	{
		return this._userExp;
	}

	public void SetExp(uint _exp)
	{
		// At the level cap any passed amount is replaced by 0, the same rule AddExpByClient keeps.
		if (UserLevelupInfoData.GetUserMaxLevel() <= this.GetLevel())
		{
			_exp = 0U;
		}
		this._userExp = _exp;
	}

	public void SetLevel(short _level)
	{
		// A level above the configured maximum is stored as the maximum.
		if ((uint)_level > UserLevelupInfoData.GetUserMaxLevel())
		{
			_level = (short)UserLevelupInfoData.GetUserMaxLevel();
		}
		this._userLevel = _level;
	}

	public short GetLevel()
	{
		// Clamps again on read, so a stored level above the maximum still reads as the maximum.
		return (short)Mathf.Min((float)UserLevelupInfoData.GetUserMaxLevel(), (float)this._userLevel);
	}

	public void AddMovementByClient(int _add)
	{
		// If movement is already at or above the level's limit when more is added, the recharge
		// timer is restarted from now before the addition.
		if (this._userMovement >= UserLevelupInfoData.GetLevelMovement(this.GetLevel()))
		{
			this.SetMovementSeconds(0);
		}
		this._userMovement += _add;
		GameUtil.WebEventIssueCheck();
	}

	public void SetMovement(int _move)
	{
		this._userMovement = _move;
	}

	public int GetMovement()
	{
		return this._userMovement;
	}

	public void SetMovementSeconds(int _seconds)
	{
		// Stores the passed seconds minus 10. GetMovementRemainSeconds adds the elapsed time to
		// this value and subtracts the sum from the full interval.
		this._userMovementSeconds = _seconds - 10;
		this._userMovementReduceTicks = DateTime.Now.Ticks;
	}

	public int GetMovementRemainSeconds()
	{
		int _elapsedSeconds = (int)((DateTime.Now.Ticks - this._userMovementReduceTicks) / 10000000L);
		// Example: with _movementReduceMin of 5 the interval is 300 seconds. After
		// SetMovementSeconds(60) the stored value is 50, and 30 seconds later this returns 300 -
		// (30 + 50) = 220. Right after SetMovementSeconds(0) it returns 310.
		return Mathf.Max(0, GameDefaultData.Data._movementReduceMin * 60 - (_elapsedSeconds + this._userMovementSeconds));
	}

	public void AddDuelSwordByClient(int _add)
	{
		// Same timer restart rule as movement, with the maximum taken from DuelModeData.
		if (this._userDuelSword >= DuelModeData.GetData()._maxDuelSword)
		{
			this.SetDuelSwordSeconds(0);
		}
		this._userDuelSword += _add;
		GameUtil.WebEventIssueCheck();
	}

	public void SetDuelSword(int _sword)
	{
		this._userDuelSword = _sword;
	}

	public int GetDuelSword()
	{
		return this._userDuelSword;
	}

	public void SetDuelSwordSeconds(int _seconds)
	{
		this._userDuelSwordSeconds = _seconds - 10;
		this._userDuelSwordReduceTicks = DateTime.Now.Ticks;
	}

	public int GetDuelSwordRemainSeconds()
	{
		int _elapsedSeconds = (int)((DateTime.Now.Ticks - this._userDuelSwordReduceTicks) / 10000000L);
		// Worked out like GetMovementRemainSeconds, with the interval in minutes taken from
		// DuelModeData.
		return Mathf.Max(0, DuelModeData.GetData()._duelSwordReduceMin * 60 - (_elapsedSeconds + this._userDuelSwordSeconds));
	}

	public void AddNewStarDuelSwordByClient(int _add)
	{
		// Same rule again for new-star duel swords, with their own maximum, seconds and tick
		// fields.
		if (this._userNewStarDuelSword >= NewStarDuelData.GetData()._maxNewStarDuelSword)
		{
			this.SetNewStarDuelSwordSeconds(0);
		}
		this._userNewStarDuelSword += _add;
		GameUtil.WebEventIssueCheck();
	}

	public void SetNewStarDuelSword(int _sword)
	{
		this._userNewStarDuelSword = _sword;
	}

	public int GetNewStarDuelSword()
	{
		return this._userNewStarDuelSword;
	}

	public void SetNewStarDuelSwordSeconds(int _seconds)
	{
		this._userNewStarDuelSwordSeconds = _seconds - 10;
		this._userNewStarDuelSwordReduceTicks = DateTime.Now.Ticks;
	}

	public int GetNewStarDuelSwordRemainSeconds()
	{
		int _elapsedSeconds = (int)((DateTime.Now.Ticks - this._userNewStarDuelSwordReduceTicks) / 10000000L);
		return Mathf.Max(0, NewStarDuelData.GetData()._newStarDuelSwordReduceMin * 60 - (_elapsedSeconds + this._userNewStarDuelSwordSeconds));
	}

	public void AddJewelryByClient(int _add, bool _jewelryCash = false)
	{
		// Gains go to either the cash or the free balance and are reported to MissionManager; a
		// zero or negative _add takes the spending branch instead.
		if (_add > 0)
		{
			if (_jewelryCash)
			{
				this._userJewelry_Cash += _add;
			}
			else
			{
				this._userJewelry += _add;
			}
			MissionManager.CompleteMission(MissionType.MT_TODAY, 8, _add);
		}
		else
		{
			// Spending draws from cash first and takes any shortfall from the free balance.
			// Example: cash 5, free 20 and _add -8 give cash -3, so free becomes 17 and cash 0.
			this._userJewelry_Cash += _add;
			if (this._userJewelry_Cash < 0)
			{
				this._userJewelry += this._userJewelry_Cash;
				this._userJewelry_Cash = 0;
			}
		}
		GameUtil.WebEventIssueCheck();
	}

	public void SetJewelryFree(int _set)
	{
		this._userJewelry = _set;
	}

	public void SetJewelryCash(int _set)
	{
		this._userJewelry_Cash = _set;
	}

	public int GetJewelryFree()
	{
		return this._userJewelry;
	}

	public int GetJewelryCash()
	{
		return this._userJewelry_Cash;
	}

	public int GetJewelry()
	{
		return this._userJewelry + this._userJewelry_Cash;
	}

	public byte GetMaxDeckSlot()
	{
		return this._maxDeckSlot;
	}

	public void SetMaxDeckSlot(byte _slot)
	{
		this._maxDeckSlot = _slot;
	}

	public byte GetMaxSaveSlot()
	{
		// The default deck slot count plus the purchased extra slots, cast to byte.
		return (byte)(NewbieContentsData.GetDefaultDeckSlot() + this._addSaveSlotCount);
	}

	public void SetAddSaveSlot(byte _set)
	{
		this._addSaveSlotCount = _set;
	}

	public byte GetAddSaveSlot()
	{
		return this._addSaveSlotCount;
	}

	public int GetMaxDeckCost()
	{
		// Reads the stored level directly, not GetLevel's clamped value.
		return UserLevelupInfoData.GetLevelMaxCost(this._userLevel);
	}

	public void SetMaxCharInventory(int _max)
	{
		this._maxCharInventory = _max;
	}

	public int GetMaxCharInventory()
	{
		return this._maxCharInventory;
	}

	public void SetMaxEquipInventory(int _max)
	{
		this._maxEquipInventory = _max;
	}

	public int GetMaxEquipInventory()
	{
		return this._maxEquipInventory;
	}

	public void SetMaxSoulItemInventory(int _max)
	{
		this._maxSoulItemInventory = _max;
	}

	public int GetMaxSoulItemInventory()
	{
		return this._maxSoulItemInventory;
	}

	public void SetNewbieState(int _state)
	{
		this._newbieState = _state;
	}

	public int GetNewbieState()
	{
		return this._newbieState;
	}

	public void AddTutorial(int _tutorialIndex)
	{
		// Stored as the decimal string of the index. Duplicates are not checked, and every call
		// rewrites the last chunk in PlayerPrefs.
		string _entry = string.Empty;
		_entry += Convert.ToString(_tutorialIndex);
		this._tutorial.Add(_entry);
		this.SaveCollectionTutorialPlayerPrefs();
	}

	public bool _isTutorial(int _tutorialIndex)
	{
		// Matches on the same decimal string form that AddTutorial stores.
		return this._tutorial.Contains(_tutorialIndex.ToString());
	}

	public void InitPlatformInfo()
	{
		// Resets only the login and connect types; the access token and platform game id keep
		// their values.
		this._platformLoginType = -1;
		this._platformConnectType = 0;
	}

	public void SetPlatformLoginData(int _platformType, string _token)
	{
		this._platformLoginType = _platformType;
		this._ownerAccessToken = _token;
	}

	public void SetPlatformConnectType(int _connectType)
	{
		this._platformConnectType = _connectType;
	}

	public void SetPlatformGameId(string _id)
	{
		this._ownerPlatformGameId = _id;
	}

	public int GetPlatformLoginType()
	{
		return this._platformLoginType;
	}

	public int GetPlatformConnectType()
	{
		return this._platformConnectType;
	}

	public string GetPlatformGameId()
	{
		return this._ownerPlatformGameId;
	}

	public string GetAccessToken()
	{
		return this._ownerAccessToken;
	}

	public void SetTotalThanksPoint(int _set)
	{
		this._userTotalThanksPoint = _set;
	}

	public int GetTotalThanksPoint()
	{
		return this._userTotalThanksPoint;
	}

	public void SetCreateAccountDay(int _day)
	{
		this._createAccountDay = _day;
	}

	public int GetCreateAccountDay()
	{
		return this._createAccountDay;
	}

	public int GetIllustCharCode()
	{
		return this._illustCharCode;
	}

	public int GetIllustDesignCode()
	{
		return this._illustDesignCode;
	}

	public void LoadMainIllustSelect()
	{
		// Missing keys read as 0.
		this._illustCharCode = PlayerPrefs.GetInt("_MainIllustCharCode" + this._userIndex.ToString());
		this._illustDesignCode = PlayerPrefs.GetInt("_MainIllustCostumeCode" + this._userIndex.ToString());
	}

	public void SaveMainIllustDesignCode(int _charCode, int _designCode)
	{
		this._illustCharCode = _charCode;
		this._illustDesignCode = _designCode;
		PlayerPrefs.SetInt("_MainIllustCharCode" + this._userIndex.ToString(), this._illustCharCode);
		PlayerPrefs.SetInt("_MainIllustCostumeCode" + this._userIndex.ToString(), this._illustDesignCode);
		PlayerPrefs.Save();
	}

	public void SetAchievementScore(int _score)
	{
		this._achievementScore = _score;
	}

	public void AddAchievementScore(int _score)
	{
		this._achievementScore += _score;
	}

	public int GetAchievementScore()
	{
		return this._achievementScore;
	}

	public void SetInfoCostumeCode(int _code)
	{
		this._infoCostumeCode = _code;
	}

	public int GetInfoCostumeCode()
	{
		return this._infoCostumeCode;
	}

	public void SetInfoComment(string _text)
	{
		this._infoComment = _text;
	}

	public string GetInfoComment()
	{
		return this._infoComment;
	}

	public int GetIdleModeSelectTimeIndex()
	{
		return this._idleModeSelectTimeIndex;
	}

	public void SetIdleModeSelectTimeIndex(int _index)
	{
		this._idleModeSelectTimeIndex = _index;
	}

	public string GetIdleModeIllustPrefab()
	{
		return this._idleModeIllustPrefab;
	}

	public string GetIdleModeIllustIcon()
	{
		return this._idleModeIllustIcon;
	}

	public int GetIdleModeIllustIconNameCode()
	{
		return this._idleModeIllustIconNameCode;
	}

	public int GetIdleModeTheme()
	{
		return this._idleModeTheme;
	}

	public int GetIdleModeIllustIconNameType()
	{
		return this._idleModeIllustIconNameType;
	}

	public void SaveIdleModeTimeIndex()
	{
		// Writes only the time index; the illustration and the theme have their own save methods.
		PlayerPrefs.SetInt("_IdleModeTimeIndex" + this._userIndex.ToString(), this._idleModeSelectTimeIndex);
		PlayerPrefs.Save();
	}

	public void LoadIdleModeData()
	{
		this._idleModeIllustPrefab = PlayerPrefs.GetString("_IdleModeIllustPrefab" + this._userIndex.ToString());
		this._idleModeIllustIcon = PlayerPrefs.GetString("_IdleModeIllustIcon" + this._userIndex.ToString());
		this._idleModeIllustIconNameCode = PlayerPrefs.GetInt("_IdleModeIllustIconNameCode" + this._userIndex.ToString());
		// This key must stay the same string as in SaveIdleModeTheme, or a saved theme would not
		// load back.
		this._idleModeTheme = PlayerPrefs.GetInt("_IdleMOdeTheme" + this._userIndex.ToString());
		this._idleModeSelectTimeIndex = PlayerPrefs.GetInt("_IdleModeTimeIndex" + this._userIndex.ToString());
		this._idleModeIllustIconNameType = PlayerPrefs.GetInt("_IdleModeIllustIconNameType" + this._userIndex.ToString());
	}

	public void SaveIdleModeIllust(string _IllustPrefab, string _IllustIcon, int _IllustIconName, IdleModeCharType _idleModeCharType)
	{
		this._idleModeIllustPrefab = _IllustPrefab;
		this._idleModeIllustIcon = _IllustIcon;
		this._idleModeIllustIconNameCode = _IllustIconName;
		this._idleModeIllustIconNameType = (int)_idleModeCharType;
		// Writes the four illustration values but not the theme or the time index.
		PlayerPrefs.SetString("_IdleModeIllustPrefab" + this._userIndex.ToString(), this._idleModeIllustPrefab);
		PlayerPrefs.SetString("_IdleModeIllustIcon" + this._userIndex.ToString(), this._idleModeIllustIcon);
		PlayerPrefs.SetInt("_IdleModeIllustIconNameCode" + this._userIndex.ToString(), this._idleModeIllustIconNameCode);
		PlayerPrefs.SetInt("_IdleModeIllustIconNameType" + this._userIndex.ToString(), this._idleModeIllustIconNameType);
		PlayerPrefs.Save();
	}

	public void SaveIdleModeTheme(int _theme)
	{
		this._idleModeTheme = _theme;
		PlayerPrefs.SetInt("_IdleMOdeTheme" + this._userIndex.ToString(), this._idleModeTheme);
		PlayerPrefs.Save();
	}

	public string GetStoryTalkBookSeason1Clip()
	{
		return this._storyTalkBookSeason1Clip;
	}

	public void SetStoryTalkBookSeason1Clip(string _selectStoryTalk)
	{
		this._storyTalkBookSeason1Clip = _selectStoryTalk;
	}

	public string GetStoryTalkBookSeason2Clip()
	{
		return this._storyTalkBookSeason2Clip;
	}

	public void SetStoryTalkBookSeason2Clip(string _selectStoryTalk)
	{
		this._storyTalkBookSeason2Clip = _selectStoryTalk;
	}

	public string GetStoryTalkBookSpinoffClip()
	{
		return this._storyTalkBookSpinoffClip;
	}

	public void SetStoryTalkBookSpinoffClip(string _selectStoryTalk)
	{
		this._storyTalkBookSpinoffClip = _selectStoryTalk;
	}

	public void LoadStoryTalkBookSeason1Clip()
	{
		this._storyTalkBookSeason1Clip = PlayerPrefs.GetString("_StoryTalkBookSeason1Clip" + this._userIndex.ToString());
	}

	public void LoadStoryTalkBookSeason2Clip()
	{
		this._storyTalkBookSeason2Clip = PlayerPrefs.GetString("_StoryTalkBookSeason2Clip" + this._userIndex.ToString());
	}

	public void LoadStoryTalkBookSpinoffClip()
	{
		this._storyTalkBookSpinoffClip = PlayerPrefs.GetString("_StoryTalkBookSpinoffClip" + this._userIndex.ToString());
	}

	public void SaveStoryTalkBookClip(int campaignSeason)
	{
		// Season 0 saves the season 1 clip and season 1 saves the season 2 clip. Any other value
		// writes nothing, though PlayerPrefs.Save still runs. The spinoff clip is saved by its own
		// method.
		if (campaignSeason == 0)
		{
			PlayerPrefs.SetString("_StoryTalkBookSeason1Clip" + this._userIndex.ToString(), this._storyTalkBookSeason1Clip);
		}
		if (campaignSeason == 1)
		{
			PlayerPrefs.SetString("_StoryTalkBookSeason2Clip" + this._userIndex.ToString(), this._storyTalkBookSeason2Clip);
		}
		PlayerPrefs.Save();
	}

	public void SaveStoryTalkBookSpinoffClip()
	{
		PlayerPrefs.SetString("_StoryTalkBookSpinoffClip" + this._userIndex.ToString(), this._storyTalkBookSpinoffClip);
		PlayerPrefs.Save();
	}

	private string _userID = string.Empty;

	private int _createAccountDay;

	/// <summary>
	/// Appended to every PlayerPrefs key in this class so each user's values stay apart.
	/// </summary>
	private uint _userIndex;

	private uint _userExp;

	private uint _userLeaderChar;

	private int _userLeaderFrame;

	private int _userGold;

	private int _userEscortGold;

	private int _userMedal;

	private int _userMovement;

	private int _userDuelSword;

	private int _userJewelry;

	private int _userJewelry_Cash;

	private int _userHonorPoint;

	private int _userTotalThanksPoint;

	private int _userNewStarDuelSword;

	/// <summary>
	/// Starts at 1; SetLevel and GetLevel keep it within the maximum level.
	/// </summary>
	private short _userLevel = 1;

	private byte _maxDeckSlot = 18;

	private byte _addSaveSlotCount;

	private int _maxCharInventory = 50;

	private int _maxEquipInventory = 50;

	private int _maxSoulItemInventory = 50;

	private int _userMovementSeconds;

	private long _userMovementReduceTicks;

	private int _userDuelSwordSeconds;

	private long _userDuelSwordReduceTicks;

	private int _userNewStarDuelSwordSeconds;

	private long _userNewStarDuelSwordReduceTicks;

	private int _userDataType;

	private int _userDataTypeRemainSeconds;

	private long _userDataTypeCurrentTicks;

	private int _newbieState;

	private int _illustCharCode;

	private int _illustDesignCode;

	private int _achievementScore;

	private int _infoCostumeCode;

	private string _infoComment = string.Empty;

	private string _idleModeIllustPrefab = string.Empty;

	private string _idleModeIllustIcon = string.Empty;

	private int _idleModeIllustIconNameCode;

	private int _idleModeIllustIconNameType;

	private int _idleModeTheme;

	private int _idleModeSelectTimeIndex = 1;

	private int _newbieAttendanceRewardCount;

	private int _newbieAttendanceCurrentCount;

	private string _storyTalkBookSeason1Clip = string.Empty;

	private string _storyTalkBookSeason2Clip = string.Empty;

	private string _storyTalkBookSpinoffClip = string.Empty;

	private float _cumulativePay;

	private int _dailyMissionRewardOrder;

	private int _devilCastleClearStage;

	/// <summary>
	/// Completed tutorial indices as strings, saved to PlayerPrefs in chunks of
	/// _collectionSplitSize entries.
	/// </summary>
	private List<string> _tutorial = new List<string>();

	/// <summary>
	/// Entries per PlayerPrefs chunk for the tutorial list; loading uses it to decide when to stop,
	/// and saving uses it to pick the chunk to write.
	/// </summary>
	private int _collectionSplitSize = 30;

	/// <summary>
	/// Stays -1 until SetPlatformLoginData sets a type; InitPlatformInfo puts it back to -1.
	/// </summary>
	private int _platformLoginType = -1;

	private int _platformConnectType;

	private string _ownerPlatformGameId = string.Empty;

	private string _ownerAccessToken = string.Empty;
}
