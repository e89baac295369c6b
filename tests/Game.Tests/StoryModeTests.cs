/*
 * Opens the lobby's story book on the Season 1 tab for a chosen campaign progress. It checks which
 * books show, which are locked and with what notice, and that an open book plays its talk window.
 * Progress goes into UserCampaignManager before the lobby loads. It can be changed again while the
 * window is open, and is read again when the tab is tapped.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StoryModeTests : GameTest
    {
        const string Row = "StoryModeWindow/Contents/StoryBookContain/GridList/StoryModeItemx4(Clone)/";

        /// <summary>The progress that the login reply gives: season 1's next normal stage.</summary>
        static void SetProgress(int _stageNumber)
        {
            // stage_number is the next stage to play, so 4 means stage 1-3 is cleared. Book2 needs
            // 1-3, so it is open at 4 and locked at 3.
            UserCampaignManager.SetCampaignData(new JSONObject("{\"campaign_list\":[{\"season\":0,\"level\":0,\"stage_number\":" + _stageNumber + ",\"star_list\":\"\"}]}"));
        }

        /// <summary>
        /// Progress must be set before the lobby scene loads. The window is then reached by tapping
        /// the story button and then the Season 1 tab.
        /// </summary>
        void OpenStoryBook(int _stageNumber)
        {
            SetProgress(_stageNumber);
            Engine.LoadScene((int)ESceneIndex.GAME_LOBBY);
            Engine.Frame();
            Assert.True(Launcher.Program.Tap("StoryButton OnClick"));
            Assert.True(Launcher.Program.Tap("Season1Tab OnClick"));
        }

        [Fact]
        public void StoryBookShowsTheBooksPlaysAnOpenOneAndRefusesALockedOne()
        {
            OpenStoryBook(4);
            Assert.NotNull(Find("StoryModeWindow/Contents/Season2Tab"));
            Assert.NotNull(Find("StoryModeWindow/Contents/SpinoffTab"));

            Assert.Equal("The First March", LabelText(Row + "Book1/Name"));
            Assert.Equal("StoryGUI*book_village", Find(Row + "Book1/Thumb").GetComponent<UISprite>().spriteName);
            Assert.Equal("The Sealed Keep", LabelText(Row + "Book2/Name"));
            Assert.Null(Find(Row + "Book2/Lock"));
            // Book3's lock depends on a Season 2 stage, which this progress never reaches.
            Assert.Equal("Opens after clearing Season 2 1-2.", LabelText(Row + "Book3/Lock"));
            // The row's fourth slot is empty, and the second row, with no book, is hidden.
            Assert.Null(Find(Row + "Book4/Thumb"));
            Transform _grid = Find("StoryModeWindow/Contents/StoryBookContain/GridList").transform;
            // The grid holds five rows and only the first has books, so the second row is
            // inactive.
            Assert.Equal(5, _grid.childCount);
            Assert.False(_grid.GetChild(1).gameObject.activeSelf);

            // The locked book's notice takes the tap; the open one plays its talk.
            Assert.True(Launcher.Program.Tap("Book3 OnClick"));
            Assert.Null(Find("LargeTalkWindow"));
            Assert.True(Launcher.Program.Tap("Book1 OnClick"));
            Assert.Equal("Long ago, the border village stood alone.", LabelText("LargeTalkWindow/Text"));
            // OnClickNext moves to the next line of the talk, and OnClickSkip closes the window
            // from any line.
            Assert.True(Launcher.Program.Tap("LargeTalkWindow OnClickNext"));
            Assert.Equal("Its people waited for a commander.", LabelText("LargeTalkWindow/Text"));
            Assert.True(Launcher.Program.Tap("LargeTalkWindow OnClickSkip"));
            Assert.Null(Find("LargeTalkWindow"));
        }

        [Fact]
        public void BookStaysLockedUntilItsStageIsPassedAndTheTabShowsTheNewProgress()
        {
            OpenStoryBook(3);
            Assert.Equal("Opens after clearing Season 1 1-3.", LabelText(Row + "Book2/Lock"));
            Assert.Null(Find(Row + "Book1/Lock"));

            // New progress has no effect on the open window until the tab is tapped again, which
            // rebuilds the rows from the campaign data.
            SetProgress(4);
            Assert.True(Launcher.Program.Tap("Season1Tab OnClick"));
            Assert.Null(Find(Row + "Book2/Lock"));
        }
    }
}
