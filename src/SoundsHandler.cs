using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Soundshandler class. This is a complete sound handler class,attach to any object on your main scene.
/// </summary>
public class SoundsHandler : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so the last instance to wake wins; callers check Instance for null first.
	/// </summary>
	public static SoundsHandler Instance; // Refernce to this class.
	[SerializeField]
	private AudioSource _BGSoundsource; //Refemcence to the background music audiosource
	[SerializeField]
	private AudioSource _EffectsSoundssource; // Refernce to the effects sound audisource
	[SerializeField]
	private AudioSource _LoopEffects; //Refernce to the effects sound audisource
	public AudioClip[] _BGSounds; // Array of BG sounds
	public AudioClip _ButtonSound,_LFSound,_LCSound; // All effects sounds reference is here
	public AudioClip _HitPlayer,_HitCover,_HitEnemy,_HitMetal,_TrainHorn,_CharRunning,_ComputerHack,_DroneMovement,_DroneBlast;
	
	/// <summary>
	/// Starting at NOSound makes the first request for any other track always switch.
	/// </summary>
	private eBGSoundSource mState = eBGSoundSource.NOSound; // Refernce to the enum for future use to switch diff background sounds

	void Awake () {
		Instance = this;
	}

	public void ChangeSoundState()
	{
		// Any value other than 1 is switched to 1.
		if(StaticVariables.iSoundStatus == 1)
		{
			StaticVariables.iSoundStatus = 0;
		}
		else
		{
			StaticVariables.iSoundStatus = 1;
		}
		// AudioListener.volume is global and mutes music and effects together.
		AudioListener.volume = StaticVariables.iSoundStatus;
	}
	
	public void OnChangeBGSound(eBGSoundSource mSource) // Function to change the BG sound or type of the sound. 
	{																										   // If you want to initialte new sounds , add your BG musics to this function
		// Asking for the current track again leaves it playing without a restart.
		if(mState == mSource)
			return;
		
		mState = mSource;
		
		// The enum value indexes _BGSounds directly, so the array order must follow
		// eBGSoundSource.
		_BGSoundsource.clip = _BGSounds[(int)mSource];		
		_BGSoundsource.Play();
		// The new track starts silent and fades to 0.5 over 3 seconds.
		_BGSoundsource.volume = 0f;
		FadeVolumeOfBG(false);
		
		// Changing music also stops any looping effect.
		StopLoopEffects();
		
	}
	public void FadeVolumeOfBG(bool FadeOut)
	{
		float FadeVal = 0f;
		if(FadeOut)
			FadeVal = 0f;
		else 
			FadeVal = 0.5f;
		
		// The fade starts from the current volume, so a fade requested mid-fade continues from
		// where it is.
		iTween.ValueTo(gameObject, iTween.Hash("from",_BGSoundsource.volume,"to",FadeVal,"time",3f,"easetype",iTween.EaseType.linear,"onupdate","updateVolumeItween","onupdatetarget",gameObject));		
	}	
	/// <summary>
	/// iTween calls this by name through "onupdate".
	/// </summary>
	public void updateVolumeItween(float vl)
	{
		_BGSoundsource.volume =vl;
	}
	

	public void OnPlayEffect(eEffectSoundSource mEffects) // call this function to play the above declared sounds. Please Don't call this function frequently 
	{																											  // in Udpate or during Instantiate to save the processing power of the mobile			 
		switch(mEffects)
		{
			case eEffectSoundSource.Button:
				PlayButtonSound();
				break;
			case eEffectSoundSource.LevelFail:
				PlayLevelFail();
				break;
			case eEffectSoundSource.LevelComplete:
				PlayLevelComplete();
				break;
			case eEffectSoundSource.Impact_Cover:
				// Impact, horn and drone sounds play only in InGame, while button and level sounds
				// play in any state.
				if(StaticVariables.mPopUpState != ePOPUP_STATE.InGame)return;
				PlayHitCover();
				break;
			case eEffectSoundSource.Impact_Enemy:
				if(StaticVariables.mPopUpState != ePOPUP_STATE.InGame)return;
				PlayHitEnemy();
				break;
			case eEffectSoundSource.Impact_Metal:
				if(StaticVariables.mPopUpState != ePOPUP_STATE.InGame)return;
				PlayHitMetal();
				break;
			case eEffectSoundSource.Impact_Player:
				if(StaticVariables.mPopUpState != ePOPUP_STATE.InGame)return;
				PlayHitPlayer();
				break;
			case eEffectSoundSource.TrainHorn:
				if(StaticVariables.mPopUpState != ePOPUP_STATE.InGame)return;
				PlayTrainHorn();
				break;
			case eEffectSoundSource.Drone:
				if(StaticVariables.mPopUpState != ePOPUP_STATE.InGame)return;
				PlayDroneMovement();
				break;
		}
	}
	
	
	private void PlayButtonSound() // Plays button sound , Please add button sound in _ButtonSound public audioclip
	{
		_EffectsSoundssource.PlayOneShot(_ButtonSound);
	}
	private void PlayLevelComplete()
	{
		_EffectsSoundssource.PlayOneShot(_LCSound);
	}
	private void PlayLevelFail()
	{
		_EffectsSoundssource.PlayOneShot(_LFSound);
	}

	private void PlayHitEnemy()
	{
	}
	private void PlayHitCover()
	{

		_EffectsSoundssource.PlayOneShot(_HitCover);
	}
	
	private void PlayHitPlayer()
	{
		_EffectsSoundssource.PlayOneShot(_HitPlayer);
	}
	private void PlayHitMetal()
	{
	}	
	private void PlayTrainHorn()
	{		
		_EffectsSoundssource.PlayOneShot(_TrainHorn);
	}	

	private void PlayDroneMovement()
	{		
		_EffectsSoundssource.PlayOneShot(_DroneMovement);
	}	
	private void PlayDroneBlastMovement()
	{		
		_EffectsSoundssource.PlayOneShot(_DroneMovement);
	}	
	/// <summary>
	/// There is one loop source, so starting a loop replaces whatever loop is playing.
	/// </summary>
	public void OnPlayLoopEffect(eEffectSoundSource mEffects) // Use this function to play the loop sounds like revoler sound , To stop the call function StopLoopEffects
	{
		switch(mEffects)
		{
			case eEffectSoundSource.Running :
				PlayCharacterRunning();
				break;
			case eEffectSoundSource.ComputerHack :
				PlayComputerHack();
				break;
	
		}
	}
	/// <summary>
	/// Function to call to STOP the Loop effct sounds
	/// </summary>
	public void StopLoopEffects()
	{
		_LoopEffects.Stop();
	} 

	private void PlayCharacterRunning()
	{
		// Whether it repeats depends on the AudioSource's loop setting, because Play here does not
		// set it.
		_LoopEffects.clip = _CharRunning;		
		_LoopEffects.Play();
	}
	private void PlayComputerHack()
	{
		_LoopEffects.clip = _ComputerHack;		
		_LoopEffects.Play();
	}
	
	
}
