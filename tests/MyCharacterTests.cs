/*
 * Builds a MyCharacter the way the example does, on a sprite with a CharacterAnimation plus
 * fire-effect and event-bubble sprites. It checks the character's look, clicks, event stories,
 * moves and fever time through sprite names, active flags and positions. CountFrameChanges
 * measures the animation pace by counting, at each call of Run's callback, how often the sprite
 * name differs from the one seen before.
 */
using UnityEngine;
using Xunit;

public class MyCharacterTests {

   private static MyCharacter AddMyCharacter ()
   {
      UISprite sprite = Scene.Add<UISprite>( "MyCharacter" );
      sprite.gameObject.AddComponent<CharacterAnimation>();
      MyCharacter myCharacter = sprite.gameObject.AddComponent<MyCharacter>();
      myCharacter.fireEffectSprite = Scene.Add<UISprite>( "FireEffect" );
      myCharacter.fireEffectSprite.gameObject.SetActive( false );
      myCharacter.eventSprite = Scene.Add<UISprite>( "EventBubble" );
      // One frame wakes and starts every object before the test acts on it.
      Scene.Run( Scene.FRAME_TIME );
      return myCharacter;
   }

   // How often the character's frame changes in the given time.
   private static int CountFrameChanges ( MyCharacter myCharacter, float seconds )
   {
      UISprite sprite = myCharacter.GetComponent<UISprite>();
      string last = sprite.spriteName;
      int changes = 0;
      Scene.Run( seconds, () => { changes += ( sprite.spriteName != last ) ? 1 : 0; last = sprite.spriteName; } );
      return changes;
   }

   [Fact]
   public void TheLookFollowsTheGradeOrTheSubGradeAndThenAnimates ()
   {
      GameManager gameManager = Scene.Game();
      gameManager.myPlayerInfo.grade = 1;
      MyCharacter myCharacter = AddMyCharacter();
      UISprite sprite = myCharacter.GetComponent<UISprite>();
      CharacterAnimation animation = myCharacter.GetComponent<CharacterAnimation>();

      // The _1 ending is the first of CharacterAnimation's two frames, and the size is the 32x24
      // placeholder made five times larger.
      Assert.Equal( "Character_02_01_1", sprite.spriteName );
      Assert.Equal( UISprite.PLACEHOLDER_WIDTH * 5, sprite.width );
      Assert.Equal( UISprite.PLACEHOLDER_HEIGHT * 5, sprite.height );
      Assert.False( myCharacter.eventSprite.gameObject.activeSelf );
      Assert.False( animation.enabled );

      Scene.Run( 1.0f );
      Assert.True( animation.enabled );
      Assert.Equal( "Character_02_01", animation.namePrefix );
      // At 0.4 s per change, 2 s holds five changes; where the first change falls can leave only
      // four.
      Assert.InRange( CountFrameChanges( myCharacter, 2.0f ), 4, 5 );

      gameManager.myPlayerInfo.subGrade = eSubGrade.Copper;
      myCharacter.RefreshCharSprite();
      // The Copper sub-grade moves the image to the Character_03 set once RefreshCharSprite is
      // called.
      Assert.Equal( "Character_03_01_1", sprite.spriteName );
   }

   [Fact]
   public void AClickShowsTheFireEffectForHalfASecondAndPlaysBurning ()
   {
      Scene.Game();
      MyCharacter myCharacter = AddMyCharacter();

      myCharacter.OnClickMyCharacter();
      Assert.True( myCharacter.fireEffectSprite.gameObject.activeSelf );
      Assert.True( SoundManager.instance.effectSources[(int)eEffectSoundType.Burning].isPlaying );

      Scene.Run( 0.4f );
      Assert.True( myCharacter.fireEffectSprite.gameObject.activeSelf );
      // 0.6 s after the click the effect is gone, so it hides between 0.4 s and 0.6 s.
      Scene.Run( 0.2f );
      Assert.False( myCharacter.fireEffectSprite.gameObject.activeSelf );
   }

   [Fact]
   public void ClicksAreIgnoredWhilePausedAfterTheEndWhileBurningAndWithNoStoryPending ()
   {
      GameManager gameManager = Scene.Game();
      MyCharacter myCharacter = AddMyCharacter();
      GameObject fire = myCharacter.fireEffectSprite.gameObject;

      myCharacter.OnClickMyCharacter();
      Scene.Run( 0.4f );
      // Had this click counted while the fire burned, the effect would last until about 0.9 s; it
      // is off at 0.6 s.
      myCharacter.OnClickMyCharacter();
      Scene.Run( 0.2f );
      Assert.False( fire.activeSelf );

      gameManager.isGamePause = true;
      myCharacter.OnClickMyCharacter();
      Assert.False( fire.activeSelf );

      gameManager.isGamePause = false;
      gameManager.isGameEnd = true;
      myCharacter.OnClickMyCharacter();
      Assert.False( fire.activeSelf );

      bool called = false;
      // No story is pending, so the click on the bubble must not call back.
      myCharacter.SetClickEventStoryCallback( ( index, imgPath ) => called = true );
      myCharacter.OnClickEventStory();
      Assert.False( called );
   }

   [Fact]
   public void AnEventStoryShowsTheBubbleAndItsClickCallsBack ()
   {
      GameManager gameManager = Scene.Game();
      MyCharacter myCharacter = AddMyCharacter();
      string story = null;
      myCharacter.SetClickEventStoryCallback( ( index, imgPath ) => story = index + " " + imgPath );

      myCharacter.ChangeEventStroyState( 4 );
      Assert.True( myCharacter.eventSprite.gameObject.activeSelf );
      Assert.True( gameManager.isEventStory );

      myCharacter.OnClickEventStory();
      // The callback receives the story index and the character's image path.
      Assert.Equal( "4 Character_01_01", story );
      Assert.False( myCharacter.eventSprite.gameObject.activeSelf );
      Assert.False( gameManager.isEventStory );
   }

   [Fact]
   public void MovesAndTheHardWorkPaceOnItsOwnSlot ()
   {
      GameManager gameManager = Scene.Game();
      // With work to do, standing on its own slot brings the hard-work pace.
      gameManager.myPlayerInfo.currWorkCount = 1;
      MyCharacter myCharacter = AddMyCharacter();
      Scene.Run( 1.0f );

      myCharacter.MovePostion( 1 );
      // The character ends up eighty to the right of slot 1, whose own position (-100, 50, 0) the
      // last move test shows. Away from its own slot, the pace stays normal.
      Assert.Equal( new Vector3( -20, 50, 0 ), myCharacter.transform.localPosition );
      Assert.InRange( CountFrameChanges( myCharacter, 2.0f ), 4, 5 );

      myCharacter.MoveMyPosition( 2 );
      Assert.Equal( new Vector3( 100, 50, 0 ), myCharacter.transform.localPosition );
      // At the doubled pace, CharacterAnimation adds twice the frame time, so 0.2 s per change
      // gives 9 to 10 changes in 2 s.
      Assert.InRange( CountFrameChanges( myCharacter, 2.0f ), 9, 10 );
   }

   [Fact]
   public void MovesToNoSlotOrAfterTheEndAreIgnored ()
   {
      GameManager gameManager = Scene.Game();
      MyCharacter myCharacter = AddMyCharacter();
      myCharacter.MoveMyPosition( 1 );

      myCharacter.MoveMyPosition( 0 );
      myCharacter.MoveMyPosition( -1 );
      myCharacter.MovePostion( -1 );
      myCharacter.MovePostion( 3 );
      gameManager.isGameEnd = true;
      myCharacter.MoveMyPosition( 2 );
      // None of the moves above changed the position set by MoveMyPosition( 1 ).
      Assert.Equal( new Vector3( -100, 50, 0 ), myCharacter.transform.localPosition );
   }

   [Fact]
   public void FeverTimeHidesTheBubbleAndItsEndBringsItBackWhileAStoryWaits ()
   {
      Scene.Game();
      MyCharacter myCharacter = AddMyCharacter();
      GameObject bubble = myCharacter.eventSprite.gameObject;

      myCharacter.ChangeEventStroyState( 1 );
      myCharacter.StartFeverTime();
      Assert.False( bubble.activeSelf );
      myCharacter.EndFeverTime();
      Assert.True( bubble.activeSelf );

      myCharacter.OnClickEventStory();
      myCharacter.StartFeverTime();
      myCharacter.EndFeverTime();
      // Once the story is clicked, ending fever time leaves the bubble hidden.
      Assert.False( bubble.activeSelf );
   }
}
