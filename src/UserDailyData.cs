/*
 * Holds a player's per-day counters: energy, thanks points, friend deletions, territory clears,
 * time-retention charges and timer, growth-mode win limits, party raid plays, free scouts and
 * arena swords. SetDefaultDailyData refills most of them from static data tables. Each Minus
 * method, like CompleteDeleteFriend, removes one and stops at zero, while the Add and Set methods
 * take any value without a bound. The time-retention timer pairs a seconds count with the
 * DateTime.Now tick stamp taken when it was set.
 */
using System;
using UnityEngine;

public class UserDailyData
{
	/// <summary>
	/// Refills the daily values from the data tables; party raid plays and arena swords are left
	/// unchanged. Passing 0 to SetTimeRetentionSeconds also restamps the timer at the current time,
	/// so the remaining time reads 0 right away.
	/// </summary>
	public void SetDefaultDailyData()
	{
		this.SetEnergy(EscortBattleInfoData.Info._dailyChargeEscortEnergy);
		this.SetThanksGivePoint(GameDefaultData.Data._thanksPointRechargeCount);
		this.SetDeleteFriendCount(FriendInfoData.Data._friendMaxDeleteOneDay);
		this.SetTerritoryClearCount(TerritorialData.GetBasicList()._territorialMovementCount);
		this.SetTimeRetentionSeconds(0);
		this.SetTimeRetentionCount(TimeRetentionData.Data._dailyChargeCount);
		this._userGrowthModeWinLimitCount = ModePlayLimitData.Data._growthModePlayCount;
		this._userGrowthModeWinLimitReserveCount = ModePlayLimitData.Data._growthModePlayCountInit;
		this.SetFreeScoutCount(GameDefaultData.Data._freeScoutCount);
	}

	/// <summary>
	/// Changes energy by _add with no bound, so a negative value can take it below zero, then calls
	/// GameUtil.WebEventIssueCheck.
	/// </summary>
	public void AddEnergyByClient(int _add)
	{
		this._userEnergy += _add;
		GameUtil.WebEventIssueCheck();
	}

	public void SetEnergy(int _set)
	{
		this._userEnergy = _set;
	}

	public int GetEnergy()
	{
		return this._userEnergy;
	}

	public void AddThanksGivePoint(int _add)
	{
		this._userThanksGivePoint += _add;
	}

	public void SetThanksGivePoint(int _set)
	{
		this._userThanksGivePoint = _set;
	}

	public int GetThanksGivePoint()
	{
		return this._userThanksGivePoint;
	}

	public void CompleteDeleteFriend()
	{
		// Uses up one deletion and stops at zero: a count of 0 stays 0.
		this._userDeleteFriendCount = Mathf.Max(0, this._userDeleteFriendCount - 1);
	}

	public void SetDeleteFriendCount(int _set)
	{
		this._userDeleteFriendCount = _set;
	}

	public int GetDeleteFriendCount()
	{
		return this._userDeleteFriendCount;
	}

	public void SetTerritoryClearCount(int _set)
	{
		this._userTerritoryClearCount = _set;
	}

	public int GetTerritoryClearCount()
	{
		return this._userTerritoryClearCount;
	}

	public void MinusTerritoryClearCount()
	{
		this._userTerritoryClearCount = Mathf.Max(0, this._userTerritoryClearCount - 1);
	}

	public void SetTimeRetentionCount(int _set)
	{
		this._userTimeRetentionCount = _set;
	}

	public int GetTimeRetentionCount()
	{
		return this._userTimeRetentionCount;
	}

	public void SetTimeRetentionSeconds(int _seconds)
	{
		this._userTimeRetentionSeconds = _seconds;
		// Stamps the moment the seconds were set; GetTimeRetentionRemainSeconds measures elapsed
		// time from this stamp.
		this._userTimeRetentionTicks = DateTime.Now.Ticks;
	}

	public int GetTimeRetentionRemainSeconds()
	{
		// Ticks are 100 ns, so dividing by 10,000,000 gives elapsed seconds, truncated by the int
		// cast. Example: 300 seconds set and 125.7 seconds passed gives 300 - 125 = 175; after 300
		// or more seconds the result is held at 0.
		return Mathf.Max(0, this._userTimeRetentionSeconds - (int)((DateTime.Now.Ticks - this._userTimeRetentionTicks) / 10000000f));
	}

	public int GetGrowthModeWinLimitCount()
	{
		return this._userGrowthModeWinLimitCount;
	}

	public void SetGrowthModeWinLimitCount(int _set)
	{
		this._userGrowthModeWinLimitCount = _set;
	}

	public void MinusGrowthModeWinLimitCount()
	{
		// The win limit and its reserve are separate counts, each lowered on its own and clamped
		// at zero.
		this._userGrowthModeWinLimitCount = Mathf.Max(0, this._userGrowthModeWinLimitCount - 1);
	}

	public int GetGrowthModeWinLimitReserveCount()
	{
		return this._userGrowthModeWinLimitReserveCount;
	}

	public void SetGrowthModeWinLimitReserveCount(int _set)
	{
		this._userGrowthModeWinLimitReserveCount = _set;
	}

	public void MinusGrowthModeWinLimitReserveCount()
	{
		this._userGrowthModeWinLimitReserveCount = Mathf.Max(0, this._userGrowthModeWinLimitReserveCount - 1);
	}

	public int GetPartyRaidPlayCount()
	{
		return this._userPartyRaidPlayCount;
	}

	public void SetPartyRaidPlayCount(int _set)
	{
		this._userPartyRaidPlayCount = _set;
	}

	public void AddPartyRaidPlayCount(int _add)
	{
		this._userPartyRaidPlayCount += _add;
	}

	public void MinusPartyRaidPlayCount()
	{
		this._userPartyRaidPlayCount = Mathf.Max(0, this._userPartyRaidPlayCount - 1);
	}

	public int GetFreeScoutCount()
	{
		return this._userfreeScoutCount;
	}

	public void SetFreeScoutCount(int _set)
	{
		this._userfreeScoutCount = _set;
	}

	public void AddFreeScoutCount(int _add)
	{
		this._userfreeScoutCount += _add;
	}

	public void MinusFreeScoutCount()
	{
		this._userfreeScoutCount = Mathf.Max(0, this._userfreeScoutCount - 1);
	}

	private int _userEnergy;

	private int _userThanksGivePoint;

	private int _userDeleteFriendCount;

	private int _userTerritoryClearCount;

	private int _userTimeRetentionCount;

	private int _userTimeRetentionSeconds;

	private long _userTimeRetentionTicks;

	private int _userGrowthModeWinLimitCount;

	private int _userGrowthModeWinLimitReserveCount;

	private int _userPartyRaidPlayCount;

	private int _userfreeScoutCount;

	public void SetArenaSword(int _set)
	{
		this._userArenaSword = _set;
	}

	/// <summary>
	/// Arena swords left for the day; each arena battle costs some.
	/// </summary>
	public int GetArenaSword()
	{
		return this._userArenaSword;
	}

	private int _userArenaSword;
}
