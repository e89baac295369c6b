using UnityEngine;

/// <summary>
/// The result object's voice player (its own script is not in the first commit): once the result's
/// illustration shows, it plays that character's result line from the voice table through the
/// object's AudioSource, while the voice setting is on.
/// </summary>
public class BattleVoicePlayer : MonoBehaviour
{
	private BattleVoicePlayerType _playerType = BattleVoicePlayerType.BVPT_NONE;

	void SetBattleVoicePlayerType(BattleVoicePlayerType _type)
	{
		_playerType = _type;
	}

	/// <summary>
	/// A prefab that the voice table gives no voice plays nothing.
	/// </summary>
	void AutoStartVoiceBattlePlay(string _npcPrefabName)
	{
		if (_playerType != BattleVoicePlayerType.BVPT_RESULT || GameSettingManager.GameSettingData.IsSwitchOption(GameSettingSwitchType.GGST_VOICE) == false
			|| CharacterVoiceData.IsVoiceFileNameList(_npcPrefabName) == false)
		{
			return;
		}
		AudioSource _audioSource = GetComponent<AudioSource>();
		_audioSource.clip = ResourceManager.Load(BundleType.Sound, CharacterVoiceData.GetCharacterVoiceBasic(_npcPrefabName)._battleResult) as AudioClip;
		_audioSource.Play();
	}
}
