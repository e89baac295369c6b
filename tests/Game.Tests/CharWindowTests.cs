/*
 * Drives the lobby's character and equipment windows against prepared server replies. Each test
 * writes the reply an API call will get, enters the lobby with the shared login, then opens
 * windows by message or sends requests directly, and asserts on the character, item and equipment
 * inventories, gold and collection state. Send and OnDone share the _done flag, so requests made
 * through Send run one at a time and each one waits frame by frame for its callback. Where a
 * request is expected to fail, the test calls the web module itself and waits for the message box
 * instead. The balance data checks need no lobby at all.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The character and equipment windows and requests of the lobby (jobs 18 to 21), after a login
    /// that owns characters 1001 (grade 1), 1002 (grade 3), 1003 (grade 2) and 1004 (grade 1), five
    /// growth stones, and runes 3001 (grade 3) and 3003 (grade 1), with 15200 gold. The growth,
    /// combination and equip requests are sent here as their missing screens would send them.
    /// </summary>
    public class CharWindowTests : GameTest
    {
        /// <summary>
        /// Set by OnDone and cleared by Send; Send's wait ends only when this turns true.
        /// </summary>
        bool _done;

        void EnterLobby()
        {
            // The reply is written before the server starts and before the login is sent, so the
            // login reads this inventory: 15200 gold, four characters, five of item 501 in
            // category 1, and runes 3001 and 3003. Every later gold and count assertion starts
            // from these numbers.
            WriteApi("platformLogin", "{\"result\":0,\"user_index\":7001,\"user_id\":\"Guest7001\",\"user_level\":3,\"user_exp\":10,\"gold\":15200,\"jewelry_free\":20,\"jewelry_cash\":0,\"movement\":40," +
                "\"char_list\":[{\"inven_index\":1001,\"code\":10011,\"level\":5},{\"inven_index\":1002,\"code\":10023,\"level\":12},{\"inven_index\":1003,\"code\":10032,\"level\":8},{\"inven_index\":1004,\"code\":10041,\"level\":3}]," +
                "\"item_list\":[{\"inven_index\":2001,\"category\":1,\"code\":501,\"count\":5}],\"equip_list\":[{\"inven_index\":3001,\"code\":30011},{\"inven_index\":3003,\"code\":30031}]}");
            StartServer();
            // The lobby scene is loaded and given one frame before the login request goes out.
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            // This goes through Send, so EnterLobby returns only after the login callback has run.
            Send(new PlatformLoginRequest(null, OnDone));
        }

        void OnDone()
        {
            _done = true;
        }

        void Send(WebRequestBasic _request)
        {
            // Cleared first, so a flag left true by the previous request cannot end this wait at
            // once.
            _done = false;
            WebServerModule.instance.Request(_request);
            RunUntil(() => _done);
        }

        [Fact]
        public void UpgradeTargetsSortByGradeBothWaysAndTheConfirmedGrowthIsApplied()
        {
            EnterLobby();
            // Opening for 1001 leaves it out of its own target list, so the other three are
            // listed. In ascending grade order they are 1004 (grade 1), 1003 (grade 2) and 1002
            // (grade 3).
            Find("CharUpgradeButton").SendMessage("Open", 1001);
            SelectItemList _list = Find("CharUpgradeTargetSelectWindow/SelectItemList").GetComponent<SelectItemList>();
            // The upgrade window opens ascending; the grade sort turns it round.
            Assert.Equal(new List<uint> { 1004, 1003, 1002 }, _list._indexList);
            Find("CharUpgradeTargetSelectWindow").SendMessage("OnClickGradeSort");
            Assert.Equal(new List<uint> { 1002, 1003, 1004 }, _list._indexList);
            Assert.Equal("inventoryicon_9", Find("CharUpgradeTargetSelectWindow/GradeSortButton/Arrow").GetComponent<UISprite>().spriteName);
            // Confirming counts once and removes the window, while the growth data it built stays
            // on the list component.
            Find("CharUpgradeTargetSelectWindow").SendMessage("OnClickConfirm");
            Assert.Equal(1, _list._confirmCount);
            Assert.Null(Find("CharUpgradeTargetSelectWindow"));

            // The data that the confirm left in _stuffList is reused, with characters 1003 and
            // 1004 put in its first two material slots.
            CharGrowthUpRequestData _data = ((List<CharGrowthUpRequestData>)_list._stuffList)[0];
            _data._stuffList[0] = 1003;
            _data._stuffList[1] = 1004;
            // The reply's "0" entry gives character 1001 its new code 10012.
            WriteApi("charGrowsUp", "{\"result\":0,\"0\":{\"inven_index\":1001,\"code\":10012}}");
            // The 1000 passed here is what the gold check subtracts: 15200 - 1000 = 14200.
            Send(new CharGrowthUpRequest(2, new List<CharGrowthUpRequestData> { _data }, 1000, Find("CharUpgradeButton"), OnDone));

            Assert.Equal(10012, CharInvenManager.GetCharInvenByIndex(1001)._code);
            Assert.Equal(14200, UserDataManager.UserData.GetGold());
            // Both material characters leave the inventory. The new code enters the collection
            // with state 1 and flags an inventory update.
            Assert.Null(CharInvenManager.GetCharInvenByIndex(1003));
            Assert.Null(CharInvenManager.GetCharInvenByIndex(1004));
            Assert.Equal(1, CharInvenManager.GetCollectionState(10012));
            Assert.Equal(IssueUpdateStateType.UPDATE, CharInvenManager.GetIssueUpdateState());
        }

        [Fact]
        public void EachOpeningRestartsTheWindowsOwnSortDirection()
        {
            EnterLobby();
            // Opened for 1004, the level-up window lists the others by descending grade: 1002 (3),
            // 1003 (2), 1001 (1).
            Find("CharLevelupButton").SendMessage("Open", 1004);
            SelectItemList _list = Find("CharLevelupTargetSelectWindow/SelectItemList").GetComponent<SelectItemList>();
            Assert.Equal(new List<uint> { 1002, 1003, 1001 }, _list._indexList);
            Find("CharLevelupTargetSelectWindow").SendMessage("OnClickGradeSort");
            Assert.Equal(new List<uint> { 1001, 1003, 1002 }, _list._indexList);
            // Cancel closes without confirming, so the confirm count stays 0.
            Find("CharLevelupTargetSelectWindow").SendMessage("OnClickCancel");
            Assert.Equal(0, _list._confirmCount);

            // The list fetched at the first opening is read again. Its direction is back to
            // descending and its order back to the opening one, not the ascending order the sort
            // left.
            Find("CharLevelupButton").SendMessage("Open", 1004);
            Assert.True(_list._isDescending);
            Assert.Equal(new List<uint> { 1002, 1003, 1001 }, _list._indexList);

            // Equipment growth for rune 3003 offers only rune 3001, the one owned rune other than
            // itself.
            Find("EquipGrowthButton").SendMessage("Open", 3003);
            Assert.Equal(new List<uint> { 3001 }, Find("EquipGrowthlupTargetSelectWindow/SelectItemList").GetComponent<SelectItemList>()._indexList);
        }

        [Fact]
        public void LevelMultiplierIsZeroAtLevelOneAndGainsTheSpecialBonusEveryTenLevels()
        {
            Assert.Equal(0, CharBalanceData.GetLevelMultiply(1));
            Assert.Equal(0f, CharBalanceData.GetDamageValue(100f, 1, 1));
            // Level 10: 9 levels and one special growth worth 2.
            Assert.Equal(11, CharBalanceData.GetLevelMultiply(10));
            // The third argument is the level. At level 10 a base of 100 gives 55 with a second
            // argument of 1 and 0 with 9, compared to three decimal places.
            Assert.Equal(55f, CharBalanceData.GetDamageValue(100f, 1, 10), 3);
            Assert.Equal(0f, CharBalanceData.GetDamageValue(100f, 9, 10));
            // A big success scales a level-up by 1.5; a normal one leaves it at 1.
            Assert.Equal(1.5f, CharBalanceData.GetLevelUpSuccessMultiply(CharLevelUpSuccessType.CLUST_BIG_SUCCESS));
            Assert.Equal(1f, CharBalanceData.GetLevelUpSuccessMultiply(CharLevelUpSuccessType.CLUST_NORMAL));
        }

        /// <summary>
        /// Returns the combinations of one window type as indexes, highest sort key first. Ready
        /// states are refreshed before reading, because the keys asserted below change once the
        /// inventory changes. The list is copied so sorting does not reorder the manager's own
        /// list. List.Sort is not stable, so combinations with equal keys may come back in either
        /// order.
        /// </summary>
        static List<uint> SortedCombinations(CharCombiantionWindowType _windowType)
        {
            CharCombinationData.UpdateAbleCombinationList();
            List<CombinationBasic> _sorted = new List<CombinationBasic>(CharCombinationData.GetCombinationBasicList(_windowType));
            _sorted.Sort((a, b) => b.GetValue().CompareTo(a.GetValue()));
            return _sorted.ConvertAll(x => x._index);
        }

        [Fact]
        public void CombinationsListInTheirOrderAndACombinationTakesItsCharacters()
        {
            EnterLobby();
            // 11002: a running event, one of two materials (100001); 11003: its event is over,
            // all three materials (10003); 11001: both materials (10002).
            Assert.Equal(new List<uint> { 11002, 11003, 11001 }, SortedCombinations(CharCombiantionWindowType.CCWT_CHAR));
            // 11001 has both its materials and is ready; 11002 has one of two and is not.
            Assert.True(CharCombinationData.IsCombinationAbleByIndex(11001));
            Assert.False(CharCombinationData.IsCombinationAbleByIndex(11002));

            WriteApi("charCombination", "{\"result\":0,\"inven_index\":1101,\"code\":10055}");
            // Characters 1001 and 1002 are the materials; the reply adds character 1101 with code
            // 10055.
            Send(new CharCombinationRequest(11001, new List<uint> { 1001, 1002 }, new GameObject("CombinationWindow"), OnDone));

            Assert.Equal(10055, CharInvenManager.GetCharInvenByIndex(1101)._code);
            Assert.Null(CharInvenManager.GetCharInvenByIndex(1001));
            Assert.Null(CharInvenManager.GetCharInvenByIndex(1002));
            // Gold drops by 1000 and the items stay at five, so this combination takes only
            // characters and gold.
            Assert.Equal(14200, UserDataManager.UserData.GetGold());
            Assert.Equal(5, ItemInvenManager.GetItemInvenCountByCode(1, 501));
            // The new character completes 11002's materials; 11003 keeps two of three, 11001 none.
            Assert.Equal(new List<uint> { 11002, 11003, 11001 }, SortedCombinations(CharCombiantionWindowType.CCWT_CHAR));
            // The key rises from 100001 to 110002 once the second material is owned. The keys
            // asserted in these tests agree with 100000 for a running event, 10000 for a ready
            // combination and one per owned material.
            Assert.Equal(110002, CharCombinationData.GetCombinationBasicByIndex(11002).GetValue());
        }

        [Fact]
        public void ResourceCombinationTakesItsResourcesAndCountsThemInItsSortKey()
        {
            EnterLobby();
            // 11004 needs 3 of the 5 stones owned: ready, 10005; 11005 needs 10 rare stones: 0.
            CharCombinationData.UpdateAbleCombinationList();
            Assert.Equal(new List<uint> { 11004, 11005 }, SortedCombinations(CharCombiantionWindowType.CCWT_RESOURCE));
            // 10005 is 10000 for being ready plus the 5 stones counted; 11005 owns none of its
            // stones and scores 0.
            Assert.Equal(10005, CharCombinationData.GetCombinationBasicByIndex(11004).GetValue());
            Assert.Equal(0, CharCombinationData.GetCombinationBasicByIndex(11005).GetValue());

            WriteApi("charCombination", "{\"result\":0,\"inven_index\":1102,\"code\":10041}");
            // The screen's character material slots are all empty (zero).
            Send(new CharCombinationRequest(11004, new List<uint> { 0, 0, 0 }, new GameObject("CombinationWindow"), OnDone));

            // Three stones are taken (5 - 3 = 2) and 500 gold (15200 - 500 = 14700). Zero slots
            // take no character, so the new 1102 makes five characters.
            Assert.Equal(2, ItemInvenManager.GetItemInvenCountByCode(1, 501));
            Assert.Equal(14700, UserDataManager.UserData.GetGold());
            Assert.Equal(5, CharInvenManager.GetInvenList().Count);
        }

        [Fact]
        public void DictionaryLoadsTheCollectionAndATabShowsItsNewTitleBadge()
        {
            EnterLobby();
            // The reply's numbered entries set each code's collection state, including 10064, a
            // code that no owned character has.
            WriteApi("selectDictionary", "{\"result\":0,\"0\":{\"code\":10011,\"collection_state\":2},\"1\":{\"code\":10064,\"collection_state\":1}}");
            Send(new CharDictionaryRequest(OnDone));
            Assert.Equal(2, CharInvenManager.GetCollectionState(10011));
            Assert.Equal(1, CharInvenManager.GetCollectionState(10064));

            // Tab 2 shows the new-title badge with its label; opening tab 3 removes the badge
            // object.
            Find("CharDictionaryTab").SendMessage("Open", 2);
            Assert.Equal("New hero!", LabelText("DictinaryNewCharIcon/NewCharLabel"));
            Find("CharDictionaryTab").SendMessage("Open", 3);
            Assert.Null(Find("DictinaryNewCharIcon"));
        }

        [Fact]
        public void EventMissionRewardsGoToTheUserDataAndAClosedEventClosesTheWindow()
        {
            EnterLobby();
            // Reward types seen here: 7 adds 500 gold (15200 + 500 = 15700), 1 adds character 1201
            // with code 10032, and 6 adds 4 of item 501 to the 5 owned, making 9.
            WriteApi("eventMissonReward", "{\"result\":0,\"0\":{\"index\":0,\"type\":7,\"code\":0,\"count\":500},\"1\":{\"index\":1201,\"type\":1,\"code\":10032,\"count\":1},\"2\":{\"index\":2001,\"type\":6,\"code\":501,\"count\":4}}");
            GameObject _window = new GameObject("EventMissionWindow");
            Send(new CharEventMissionGetRewardRequest(_window, 7, OnDone));
            Assert.Equal(15700, UserDataManager.UserData.GetGold());
            Assert.Equal(10032, CharInvenManager.GetCharInvenByIndex(1201)._code);
            Assert.Equal(9, ItemInvenManager.GetItemInvenCountByCode(1, 501));

            WriteApi("eventMissonReward", "{\"result\":2}");
            // A nonzero result: the request goes straight to the web module, and the test waits
            // for the message box rather than the callback.
            WebServerModule.instance.Request(new CharEventMissionGetRewardRequest(_window, 7, OnDone));
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal(LocalTextData.GetLocalText(5031), LabelText("MessageBox/Text"));
        }

        [Fact]
        public void EquipmentIsEquippedThenDetachedWithItsCostTaken()
        {
            EnterLobby();
            // A sound manager with a music source is created first, so the equip and detach sounds
            // have a player. Engine.Log is redirected to capture the PlayAudio lines they write.
            new GameObject("SoundManager").AddComponent<SoundManager>()._audioSourceBGM = Find("SoundManager").AddComponent<AudioSource>();
            StringWriter _log = new StringWriter();
            Engine.Log = _log;
            WriteApi("charEquipment", "{\"result\":0}");
            // Saving rune 30021 onto character 1001 needs only a zero result; its effect sound is
            // checked through the log.
            Send(new CharEquipmentSave(new ViewerCardInfo((int)ElementType.ET_EQUIP, 30021, 2, 1001, 3001), new GameObject("CharInfoWindow"), OnDone));
            Assert.Contains("PlayAudio ST_EFFECT : SE_RuneEquip", _log.ToString());

            WriteApi("charDetachEquip", "{\"result\":0,\"inven_index\":3002,\"code\":30021}");
            // The detach reply puts the rune back in the equipment inventory as 3002 and costs
            // 1200 gold.
            Send(new CharEquipmentDetach(new ViewerCardInfo((int)ElementType.ET_EQUIP, 30021, 2, 1001), OnDone));
            Assert.Equal(30021, EquipInvenManager.GetEquipInvenByIndex(3002)._code);
            Assert.Equal(15200 - 1200, UserDataManager.UserData.GetGold());
            Assert.Contains("PlayAudio ST_EFFECT : SE_RuneDetach", _log.ToString());

            WriteApi("charDetachEquip", "{\"result\":1}");
            // A result of 1 fails: the message box shows text 21, and gold stays at 14000, the
            // amount left after the successful detach.
            WebServerModule.instance.Request(new CharEquipmentDetach(new ViewerCardInfo((int)ElementType.ET_EQUIP, 30011, 1, 1001), OnDone));
            RunUntil(() => Find("MessageBox") != null);
            Assert.Equal(LocalTextData.GetLocalText(21), LabelText("MessageBox/Text"));
            Assert.Equal(14000, UserDataManager.UserData.GetGold());
        }

        [Fact]
        public void SkillRangeTooltipDescribesEachSkillsTargetAndRangeAndCloses()
        {
            EnterLobby();
            // The text gives the skill's cooldown and target on one line and its tile count on a
            // second. The tooltip sits 100 above its parent's origin.
            Find("SkillInfoButton").SendMessage("Open", 2001);
            Assert.Equal("3-turn cooldown, first enemy attacked\n5 enemy tiles hit", LabelText("SkillRangeTooltip/Info"));
            Assert.Equal(new Vector3(0f, 100f, 0f), Find("SkillRangeTooltip").transform.localPosition);
            Find("SkillRangeTooltip").SendMessage("OnClose");
            Assert.Null(Find("SkillRangeTooltip"));

            // Opening 2003 while 2002's tooltip is up replaces its text, and the background height
            // is 120 afterwards.
            Find("SkillInfoButton").SendMessage("Open", 2002);
            Assert.Equal("2-turn cooldown, next in order ally supported\n3 ally tiles reached", LabelText("SkillRangeTooltip/Info"));
            Find("SkillInfoButton").SendMessage("Open", 2003);
            Assert.Equal("4-turn cooldown, last enemy attacked\n9 enemy tiles hit", LabelText("SkillRangeTooltip/Info"));
            Assert.Equal(120, Find("SkillRangeTooltip/Background").GetComponent<UISprite>().height);
        }

        [Fact]
        public void TerritoryRewardTooltipListsTheTerritorysRewardsByStars()
        {
            EnterLobby();
            // Territory 3's rewards get one line per star count, each prefixed by that many
            // asterisks.
            Find("TerritoryRewardButton").SendMessage("Open", 3);
            Assert.Equal("* Gold 3000\n** Honour 50\n*** Jewelry 30", LabelText("TerritoryBattleRewardInfoTooltip/StarRewardInfo/Text"));
        }
    }
}
