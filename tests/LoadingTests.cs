/*
 * Drives a Loading screen added through AddLoading, with PlayTitleBGM starting the title music
 * first. One test checks what the first frame shows, that an open popup gets closed, and that the
 * music fades to silence. The other checks that the level stays at 0 for 3 s, then becomes Game
 * with the music stopped, while the character shows exactly two frames.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LoadingTests {

   private static Loading AddLoading ()
   {
      Loading loading = Scene.Add<Loading>( "Loading" );
      loading.textLabel = Scene.Add<UILabel>( "TextLabel" );
      loading.versionLabel = Scene.Add<UILabel>( "VersionLabel" );
      loading.loadingLabel = Scene.Add<UILabel>( "LoadingLabel" );
      loading.character = Scene.Add<UISprite>( "Character" );
      return loading;
   }

   private static AudioSource PlayTitleBGM ()
   {
      AudioSource bgm = SoundManager.instance.bgmSources[(int)eSceneType.Title];
      bgm.Play();
      return bgm;
   }

   [Fact]
   public void ShowsTheCharacterVersionTipAndLabelClosesPopupsAndFadesTheBGM ()
   {
      Scene.Game( "ja-JP" );
      CommonPopup popup = Scene.Add<CommonPopup>( "Popup" );
      // One frame wakes the popup so that it registers with PopupManager before Loading is added.
      Scene.Run( Scene.FRAME_TIME );
      AudioSource bgm = PlayTitleBGM();

      Loading loading = AddLoading();
      Scene.Run( Scene.FRAME_TIME );

      Assert.Matches( "^Character_0[1-4]_0[1-9]_1$", loading.character.spriteName );
      Assert.Equal( UISprite.PLACEHOLDER_WIDTH * 5, loading.character.width );
      Assert.Equal( UISprite.PLACEHOLDER_HEIGHT * 5, loading.character.height );
      Assert.Equal( new Vector3( 2, 2, 2 ), loading.character.transform.localScale );
      Assert.Equal( "2.1.0", loading.versionLabel.text );
      Assert.Contains( loading.textLabel.text, new string[] { "キャラクターをタップしてやる気に火をつけよう。", "努力はいつか報われる。" } );
      Assert.Equal( "ロード中...", loading.loadingLabel.text );
      Assert.False( popup.gameObject.activeSelf );

      // One frame of fade at 0.5 per second takes about 0.017 off the full volume of 1.0.
      Assert.InRange( bgm.volume, 0.9f, 0.99f );
      Scene.Run( 2.5f );
      // Math.Max in SoundManager stops at the target, so the volume lands exactly on 0 rather than
      // below it.
      Assert.Equal( 0.0f, bgm.volume );
   }

   [Fact]
   public void MovesOnAfterFourToSixTicksWhileTheCharacterAlternates ()
   {
      Scene.Game();
      // This frame wakes GameManager and SoundManager before Loading is added.
      Scene.Run( Scene.FRAME_TIME );
      AudioSource bgm = PlayTitleBGM();
      Loading loading = AddLoading();
      HashSet<string> frames = new HashSet<string>();

      // The second frame counts as the first tick, so four ticks have passed a little after 3 s.
      Scene.Run( 3.0f, () => frames.Add( loading.character.spriteName ) );
      Assert.Equal( 0, Application.loadedLevel );
      Assert.True( bgm.isPlaying );

      Scene.Run( 4.0f, () => frames.Add( loading.character.spriteName ) );
      Assert.Equal( (int)eSceneType.Game, Application.loadedLevel );
      Assert.False( bgm.isPlaying );
      Assert.Equal( 2, frames.Count );
      Assert.Contains( frames, frame => frame.EndsWith( "_2" ) );
   }
}
