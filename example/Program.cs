// The host's part, which Unity plays in the game: it builds what the scenes would hold, sets their inspector
// fields, delivers the player's clicks and runs frames of 1/30 s, printing what changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Stands in for the scenes. Main builds each object with Add and sets the fields the inspector
/// would set. It registers watched values with Watch, then alternates player actions with Run,
/// which steps Engine and prints every watched value that changed since the last frame.
/// </summary>
public static class Program {

   private const float FRAME_TIME = 1.0f / 30.0f;

   /// <summary>
   /// The host's clock in seconds. Run advances it by FRAME_TIME each time it steps Engine.Frame,
   /// and Print shows it at the start of each line.
   /// </summary>
   private static float s_time;
   private static List<KeyValuePair<string, Func<string>>> s_watches = new List<KeyValuePair<string, Func<string>>>();
   private static Dictionary<string, string> s_lastValues = new Dictionary<string, string>();

   public static void Main ()
   {
      Print( "--- Game scene ---" );
      // Awake is not called here. Engine calls it on the first frame of Run, so every field set
      // below is in place before GameManager wakes.
      GameManager gameManager = Add<GameManager>( "GameManager" );
      gameManager.screenRatio = 1.5f;
      gameManager.bundleVersion = "1.0.3";
      gameManager.prevSceneNum = (int)eSceneType.Game;
      gameManager.nextSceneNum = (int)eSceneType.Title;
      gameManager.etcData = new EtcData { loadingTextCount = 3 };
      gameManager.charPosArr = new Vector3[] { new Vector3( -200, 0, 0 ), new Vector3( 0, 0, 0 ), new Vector3( 200, 0, 0 ) };
      gameManager.gradeDatas = new GradeData[] { new GradeData { imgPath = "Character_01_{0}" } };
      // Index 0 is null, so while subGrade is Normal, GetCurrSubGradeData returns null.
      gameManager.subGradeDatas = new SubGradeData[] { null, new SubGradeData { imgPath = "Character_02_{0}" } };
      // The character still has work to do, which the move to my slot 2 below shows as the
      // hard-work pace.
      gameManager.myPlayerInfo.currWorkCount = 3;

      SoundManager soundManager = Add<SoundManager>( "SoundManager" );
      // These sources are in eSceneType order because SoundManager indexes bgmSources by the
      // scene's number: Title 0, Loading 1, Game 2.
      soundManager.bgmSources = new AudioSource[] { Add<AudioSource>( "BGM_Title" ), Add<AudioSource>( "BGM_Loading" ), Add<AudioSource>( "BGM_Game" ) };
      soundManager.effectSources = new AudioSource[] { Add<AudioSource>( "Effect_Burning" ) };
      AudioSource gameBGM = soundManager.bgmSources[(int)eSceneType.Game];
      gameBGM.Play();

      UISprite charSprite = Add<UISprite>( "MyCharacter" );
      charSprite.gameObject.AddComponent<CharacterAnimation>();
      MyCharacter myCharacter = charSprite.gameObject.AddComponent<MyCharacter>();
      myCharacter.fireEffectSprite = Add<UISprite>( "FireEffect" );
      myCharacter.fireEffectSprite.gameObject.SetActive( false );
      myCharacter.eventSprite = Add<UISprite>( "EventBubble" );
      myCharacter.SetClickEventStoryCallback( ( index, imgPath ) => Print( "event story " + index + " opened for " + imgPath ) );

      JEAnchor anchor = Add<JEAnchor>( "Anchor" );

      NotiPopup popup = Add<NotiPopup>( "NotiPopup" );
      popup.m_character = Add<UISprite>( "PopupCharacter" );
      popup.m_handLeft = Add<UISprite>( "HandLeft" );
      popup.m_handRight = Add<UISprite>( "HandRight" );
      popup.m_handLeftTP = popup.m_handLeft.gameObject.AddComponent<TweenPosition>();
      popup.m_handRightTP = popup.m_handRight.gameObject.AddComponent<TweenPosition>();
      popup.m_moneyCopper = Add<UISprite>( "MoneyCopper" );
      popup.m_moneySilver = Add<UISprite>( "MoneySilver" );
      popup.m_moneyGold = Add<UISprite>( "MoneyGold" );
      popup.m_nagGroupTA = Add<TweenAlpha>( "NagGroup" );
      popup.m_moneyGroupTA = Add<TweenAlpha>( "MoneyGroup" );

      // A watch has no last value yet, so the first frame of Run prints every watch once.
      Watch( "anchor scale", () => anchor.transform.localScale.ToString() );
      Watch( "my character", () => Describe( charSprite ) + " at " + charSprite.transform.localPosition );
      Watch( "fire effect shown", () => myCharacter.fireEffectSprite.gameObject.activeSelf.ToString() );
      Watch( "Burning playing", () => soundManager.effectSources[(int)eEffectSoundType.Burning].isPlaying.ToString() );
      Watch( "event bubble shown", () => myCharacter.eventSprite.gameObject.activeSelf.ToString() );
      Watch( "game BGM", () => ( gameBGM.isPlaying ? "playing" : "stopped" ) + ", volume " + gameBGM.volume.ToString( "0.0", CultureInfo.InvariantCulture ) );
      Watch( "popup open", () => popup.gameObject.activeSelf.ToString() );
      Watch( "popup character", () => Describe( popup.m_character ) );
      Watch( "left hand", () => Describe( popup.m_handLeft ) + " at " + popup.m_handLeft.transform.localPosition );
      Watch( "right hand", () => Describe( popup.m_handRight ) + " at " + popup.m_handRight.transform.localPosition );
      Watch( "nag group shown", () => popup.m_nagGroupTA.gameObject.activeSelf.ToString() );
      Watch( "money group shown", () => popup.m_moneyGroupTA.gameObject.activeSelf.ToString() );
      Watch( "coins", () => popup.m_moneyCopper.spriteName + ", " + popup.m_moneySilver.spriteName + ", " + popup.m_moneyGold.spriteName );

      Run( 1.0f );
      Print( "click on my character" );
      myCharacter.OnClickMyCharacter();
      Run( 1.0f );
      Print( "event story 7 comes, then a click on its bubble" );
      myCharacter.ChangeEventStroyState( 7 );
      Run( 0.5f );
      myCharacter.OnClickEventStory();
      Print( "move to my slot 2, with work to do: the hard-work pace" );
      myCharacter.MoveMyPosition( 2 );
      Run( 2.0f );
      Print( "move 80 right of slot 3, away from my slot" );
      myCharacter.MovePostion( 3 );
      Run( 1.5f );

      Print( "--- Loading scene ---" );
      // Engine skips Update on objects whose activeSelf is false, so hiding these stops the game
      // scene's character and anchor from running.
      charSprite.gameObject.SetActive( false );
      anchor.gameObject.SetActive( false );
      // Only the index is recorded; the Loading objects added next wake on the following frame.
      Application.LoadLevel( (int)eSceneType.Loading );

      Loading loading = Add<Loading>( "Loading" );
      loading.textLabel = Add<UILabel>( "TextLabel" );
      loading.versionLabel = Add<UILabel>( "VersionLabel" );
      loading.loadingLabel = Add<UILabel>( "LoadingLabel" );
      loading.character = Add<UISprite>( "LoadingCharacter" );

      Watch( "version", () => loading.versionLabel.text );
      Watch( "tip", () => loading.textLabel.text );
      Watch( "loading label", () => loading.loadingLabel.text );
      Watch( "loading character", () => Describe( loading.character ) + ", scale " + loading.character.transform.localScale );

      // Run( FRAME_TIME ) steps exactly one frame, so the level is checked after each frame. The
      // 30 s bound on the host clock ends the loop if Loading never moves on.
      while( Application.loadedLevel == (int)eSceneType.Loading && s_time < 30.0f )
         Run( FRAME_TIME );
      Print( "loaded level " + Application.loadedLevel + " (" + (eSceneType)Application.loadedLevel + ")" );
   }

   /// <summary>
   /// Each object gets a fresh GameObject that already carries its Transform. A MonoBehaviour
   /// component is also registered with Engine, so it takes part in frames.
   /// </summary>
   private static T Add<T> ( string name ) where T : Component, new()
   {
      return new GameObject( name ).AddComponent<T>();
   }

   /// <summary>
   /// Shows the size after MakePixelPerfect_x5, e.g. 160x120 from the 32x24 placeholder.
   /// </summary>
   private static string Describe ( UISprite sprite )
   {
      return sprite.spriteName + " " + sprite.width + "x" + sprite.height;
   }

   private static void Watch ( string name, Func<string> value )
   {
      s_watches.Add( new KeyValuePair<string, Func<string>>( name, value ) );
   }

   private static void Print ( string line )
   {
      Console.WriteLine( s_time.ToString( "0.000", CultureInfo.InvariantCulture ) + "s  " + line );
   }

   // Runs frames for the given time, printing each watched value that changed.
   private static void Run ( float seconds )
   {
      // Half a frame comes off the end so that float rounding can't add a frame. For example, Run(
      // 1.0f ) from 0 gives end ≈ 0.983, and the 30th frame brings s_time to about 1.0 and stops.
      // Without the half frame, an s_time a hair below 1.0 would run a 31st frame.
      for( float end = s_time + seconds - FRAME_TIME / 2; s_time < end; )
      {
         Engine.Frame( FRAME_TIME );
         s_time += FRAME_TIME;

         foreach( KeyValuePair<string, Func<string>> watch in s_watches )
         {
            string value = watch.Value();
            string lastValue;
            // Prints when the name has no stored value yet or its text differs; the value is
            // stored either way.
            if( !s_lastValues.TryGetValue( watch.Key, out lastValue ) || lastValue != value )
               Print( watch.Key + ": " + value );
            s_lastValues[watch.Key] = value;
         }
      }
   }
}
