/*
 * Panel for the story book tab. SelectWindow shows the grid and asks it to load the book list, and
 * OpenWebNovel opens a modal story book window with a list of novel entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryModeContain : MonoBehaviour
{
    public GameObject _objectStoryGridPanel;
    public GameObject _objectStoryGridList;

    GameObject _objectStoryBookWindow;

    void OnDisable()
    {
        _objectStoryGridPanel.SetActive(false);
        _objectStoryGridList.SetActive(false);
    }

    void SelectWindow()
    {
        _objectStoryGridPanel.SetActive(true);
        _objectStoryGridList.SetActive(true);
        _objectStoryGridList.SendMessage("SetStoryBookList");
    }

    void UnSelectWindow()
    {
        _objectStoryGridPanel.SetActive(false);
        _objectStoryGridList.SetActive(false);
    }

    void OpenWebNovel(List<StoryBookNovelBasic> storyBookNovelBasicList)
    {
        // The window is loaded under the Modals object on first use and reused on later calls.
        if (_objectStoryBookWindow == null && FindObjectManager.instance != null)
        {
            _objectStoryBookWindow = FindObjectManager.instance.ObjectResourcesLoad("Prefabs/StoryMode/StoryBookWindow - Modal", FindObjectManager.instance.GetObject("Modals"));
        }

        _objectStoryBookWindow.SetActive(true);
        _objectStoryBookWindow.SendMessage("SetStoryBookNovel", storyBookNovelBasicList);
    }
}
