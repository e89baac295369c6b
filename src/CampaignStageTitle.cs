/*
 * Shows either a normal stage title with text or a boss title, never both, and lights a given
 * number of star objects.
 */
using UnityEngine;

//================================================================================
// CampaignMode StageTitle.
//================================================================================
public class CampaignStageTitle : MonoBehaviour
{
	public GameObject _objectTitle;						// NormalStageTitle
	public GameObject _objectBossTitle;					// BossStageTitle
	public GameObject[] _objectStars;					// star object

	//--------------------------------------------------------------------------------
	// Set Text.
	//--------------------------------------------------------------------------------
	void SetStageTitle(string _text)
	{
		_objectTitle.SetActive(true);
		_objectBossTitle.SetActive(false);

		_objectTitle.SendMessage("SetText", _text);
	}


	//--------------------------------------------------------------------------------
	// Set BossTitle.
	//--------------------------------------------------------------------------------
	void SetBossTitle()
	{
		_objectTitle.SetActive(false);
		_objectBossTitle.SetActive(true);
	}

	//--------------------------------------------------------------------------------
	// Set Stars.
	//--------------------------------------------------------------------------------
	void SetStar(int _count)
	{
		// Turns on the first _count stars and turns off the rest. With three stars and a count of
		// 2, stars 0 and 1 show. Zero or a negative count hides all of them, and a count above the
		// array length shows all of them.
		for(int i =0; i < _objectStars.Length; i++)
		{
			if(i < _count)
			{
				_objectStars[i].SetActive(true);
			}
			else
			{
				_objectStars[i].SetActive(false);
			}
		}
	}
}
