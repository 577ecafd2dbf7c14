/*
 * Sets up the main menu when Unity calls Start: each button gets the handler its owner put in the
 * matching del field, receives a label, and is shown or hidden by user, channel and language
 * checks. Handlers are copied into the buttons at Start, so assigning a del field afterward does
 * not reach its button. Later checks override earlier ones: a user flagged by IsBlackUser loses
 * the online and award-rank buttons, but under a non-Simplified-Chinese language UpdateBtnVideo
 * can show btnOnline again when video is available. PlayBackgroundMusic separately keeps the
 * background sound in step with the music setting.
 */
using System;
using UnityEngine;

public class MainView : AbstractView {
	/// <summary>
	/// Start dereferences every button here except btnSuperGift, btnGiftFirst and btnRemoveAds, so
	/// all the others must be assigned before it runs.
	/// </summary>
	public LabelButtonWidget btnAbout = null;
	public LabelButtonWidget btnHelp = null;
	public LabelButtonWidget btnQuit = null;
	public LabelButtonWidget btnSetting = null;
	public LabelButtonWidget btnService = null;
	public LabelButtonWidget btnGarage = null;
	public LabelButtonWidget btnExam = null;
	public LabelButtonWidget btnOffline = null;
	public LabelButtonWidget btnMoreGame = null;
	public LabelButtonWidget btnAwardRank = null;
	
	public LabelButtonWidget btnArchive = null;
	public LabelButtonWidget btnUserInfo = null;
	public LabelButtonWidget btnSuperGift = null;
	public LabelButtonWidget btnGiftFirst = null;
	public LabelButtonWidget btnOnline = null;
	public LabelButtonWidget btnRate = null;
	public LabelButtonWidget btnRemoveAds = null;
	
	public GameObject panelMain = null;
	public DrawerAnimationWidget panelAvatar = null;
	public DrawerAvatar drawerAvatar = null;
	
	/// <summary>
	/// Start passes each field's current value to its button; a null delMoreGame also hides
	/// btnMoreGame.
	/// </summary>
	public UIEventListener.VoidDelegate delAbout = null;
	public UIEventListener.VoidDelegate delHelp = null;
	public UIEventListener.VoidDelegate delQuit = null;
	public UIEventListener.VoidDelegate delSetting = null;
	public UIEventListener.VoidDelegate delOffline = null;
	public UIEventListener.VoidDelegate delShowGarage = null;
	public UIEventListener.VoidDelegate delExam = null;
	public UIEventListener.VoidDelegate delService = null;
	public UIEventListener.VoidDelegate delMoreGame = null;
	public UIEventListener.VoidDelegate delOnline = null;
	public UIEventListener.VoidDelegate delRate = null;
	public UIEventListener.VoidDelegate delAwardRank= null;
	public AudioClip soundContinue;

	void Start () {
		btnAbout.SetDelegate( delAbout );
		btnAbout.SetLabel ( 238 );
		btnQuit.SetDelegate( delQuit );
		btnQuit.SetLabel ( 68 );
		btnSetting.SetDelegate( delSetting );
		btnSetting.SetLabel ( 255 );
		btnHelp.SetDelegate( delHelp );
		btnOffline.SetDelegate( delOffline );
		btnOffline.SetLabel ( 63 );
		btnExam.SetDelegate( delExam );
		btnExam.SetLabel ( 65 );
		btnGarage.SetDelegate( delShowGarage );
		btnService.SetDelegate( delService );

		// Shows live values: skill points, the current achievement icon, the hero name, and an
		// avatar sprite named Avatar_ plus the index, so index 3 gives Avatar_3.
		btnArchive.SetLabel ( ArchiveInfoManager.SkillPoint.ToString () );
		btnArchive.SetFGImg ( ArchiveInfoManager.GetCurrentArchivement ().Icon );
		btnUserInfo.SetLabel ( GameSettings.HeroName );
		btnUserInfo.SetFGImg ( "Avatar_" + GameSettings.AvatarIndex );
		if ( delMoreGame != null ) {
			btnMoreGame.gameObject.SetActive ( true );	
		}
		else {
			btnMoreGame.gameObject.SetActive ( false );	
		}
		btnMoreGame.SetDelegate ( delMoreGame );
		btnRate.SetLabel ( 48 );
		btnRate.SetDelegate ( delRate );
		// For a flagged user, both buttons are hidden and never receive delegates or labels.
		if ( OnlineSettings.IsBlackUser() ){
			btnOnline.gameObject.SetActive( false );
			btnAwardRank.gameObject.SetActive( false );
		}
		else{
			btnOnline.SetDelegate( delOnline );
			btnOnline.SetLabel ( 45 );
			btnAwardRank.SetDelegate ( delAwardRank );
			btnAwardRank.SetLabel(i18n.GetString(231));
		}

		// 休闲游戏移动MM的屏蔽杂项UI
		if (Payment.GetWMChannelID().StartsWith("103")) {
			logoSmall2.SetActive(false);
		}
		
		// Outside Simplified Chinese, both logos and the service and award-rank buttons are hidden
		// whatever the earlier branches did; UpdateBtnVideo then decides btnOnline from video
		// availability alone.
		if ( i18n.CurrentLanguage != LANGUAGE_TYPE.CHINESE_SIMPLIFIED ) {
			logoSmall.SetActive (false);
			logoSmall2.SetActive (false);
			btnService.gameObject.SetActive (false);
			btnAwardRank.gameObject.SetActive (false);
			UpdateBtnVideo ();
		}
	}
	
	/// <summary>
	/// ShouldShowFreeCoins and ShouldShowFreeN2O both return exactly PlatformUtil.QX_HasVideo's
	/// result.
	/// </summary>
	public static bool ShouldShowFreeCoins () {
		if ( PlatformUtil.QX_HasVideo () ) {
			return true;
		}
		return false;
	}
	
	public static bool ShouldShowFreeN2O () {
		if ( PlatformUtil.QX_HasVideo () ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows btnOnline and rebinds delOnline when video is available and hides it otherwise; within
	/// Start it is called only in the non-Chinese branch.
	/// </summary>
	public void UpdateBtnVideo () {
		if ( ShouldShowFreeCoins () ) {
			btnOnline.gameObject.SetActive (true);
			btnOnline.SetDelegate( delOnline );
		}
		else {
			btnOnline.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Logos that Start hides for channel IDs beginning with 103 or for non-Chinese languages.
	/// </summary>
	public  GameObject logoSmall2 = null;
	public  GameObject logoSmall = null;
	public void PlayBackgroundMusic() {
		// Does nothing when no object is tagged SoundBackground.
		GameObject sound = GameObject.FindGameObjectWithTag( "SoundBackground" );
		if ( null != sound ) {
			int setting = GameSettings.MusicSwitch;
			
			// MusicSwitch 1 starts playback if it is idle and 0 stops it if it is playing; any
			// other value leaves the sound unchanged. The isPlaying check keeps Play from
			// restarting a clip that is already playing.
			switch ( setting ) {
			case 1: //开背景
				if ( ! sound.audio.isPlaying ) {
					sound.audio.Play();
				}
				break;
			case 0: //关背景
				if ( sound.audio.isPlaying ) {
					sound.audio.Stop();
				}
				break;
			}
		}
	}
}
