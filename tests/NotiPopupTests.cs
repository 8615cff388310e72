/*
 * Checks the notification popup's looping animation over 5.8 seconds of frames. Scene.Game builds
 * the managers, then the popup's sprites and tweens are attached by hand. After every frame the
 * callback reads the hands, group visibility, gold coin and character, and appends each reading to
 * a list only when it changes from the last one. The final assertions compare these change
 * sequences with the expected order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class NotiPopupTests {

   // Adds a value to the list when it differs from the last one.
   private static void Record ( List<string> list, string value )
   {
      if( list.Count == 0 || list[list.Count - 1] != value )
         list.Add( value );
   }

   /// <summary>
   /// Asserts that the sprite is drawn at twice the placeholder size, then returns its sprite name
   /// and local x,y, for example "DontHearHandStandBy -70,0".
   /// </summary>
   private static string Hand ( UISprite hand )
   {
      Assert.Equal( UISprite.PLACEHOLDER_WIDTH * 2, hand.width );
      Assert.Equal( UISprite.PLACEHOLDER_HEIGHT * 2, hand.height );
      return hand.spriteName + " " + hand.transform.localPosition.x + "," + hand.transform.localPosition.y;
   }

   [Fact]
   public void PlaysTheFiveSecondLoopOfHandsGroupsAndFrames ()
   {
      Scene.Game();
      NotiPopup popup = Scene.Add<NotiPopup>( "NotiPopup" );
      popup.m_character = Scene.Add<UISprite>( "Character" );
      popup.m_handLeft = Scene.Add<UISprite>( "HandLeft" );
      popup.m_handRight = Scene.Add<UISprite>( "HandRight" );
      popup.m_handLeftTP = popup.m_handLeft.gameObject.AddComponent<TweenPosition>();
      popup.m_handRightTP = popup.m_handRight.gameObject.AddComponent<TweenPosition>();
      popup.m_moneyCopper = Scene.Add<UISprite>( "Copper" );
      popup.m_moneySilver = Scene.Add<UISprite>( "Silver" );
      popup.m_moneyGold = Scene.Add<UISprite>( "Gold" );
      popup.m_nagGroupTA = Scene.Add<TweenAlpha>( "NagGroup" );
      popup.m_moneyGroupTA = Scene.Add<TweenAlpha>( "MoneyGroup" );

      List<string> left = new List<string>(), right = new List<string>(), groups = new List<string>();
      List<string> characters = new List<string>(), coins = new List<string>();
      // 5.8 s at 1/30 s per frame gives 174 frames, and the callback runs after each one.
      Scene.Run( 5.8f, () =>
      {
         Record( left, Hand( popup.m_handLeft ) );
         Record( right, Hand( popup.m_handRight ) );
         Record( groups, popup.m_nagGroupTA.gameObject.activeSelf + " " + popup.m_moneyGroupTA.gameObject.activeSelf );
         Record( coins, popup.m_moneyGold.spriteName );
         // The character sprite has no name until the popup sets one, so neither the name nor the
         // size is checked before then.
         if( popup.m_character.spriteName == null )
            return;
         Record( characters, popup.m_character.spriteName );
         Assert.Equal( UISprite.PLACEHOLDER_WIDTH * 2, popup.m_character.width );
         Assert.Equal( UISprite.PLACEHOLDER_HEIGHT * 2, popup.m_character.height );
      } );

      // The left hand rises through five sprites and comes back down through four, which gives
      // nine entries in all, because Record collapses the repeated Block.
      string[] up = { "DontHearHandStandBy -70,0", "DontHearHandMove_01 -76,16", "DontHearHandMove_02 -86,46", "DontHearHandMove_03 -75,63", "DontHearHandBlock -60,80" };
      string[] down = { "DontHearHandMove_03 -75,63", "DontHearHandMove_02 -86,46", "DontHearHandMove_01 -76,16", "DontHearHandStandBy -70,0" };
      Assert.Equal( up.Concat( down ), left );
      // The right hand mirrors the left hand's positions at positive x, but it is expected to drop
      // straight from Block to StandBy.
      Assert.Equal( new string[] { "DontHearHandStandBy 70,0", "DontHearHandMove_01 76,16", "DontHearHandMove_02 86,46", "DontHearHandMove_03 75,63", "DontHearHandBlock 60,80", "DontHearHandStandBy 70,0" }, right );
      // The nag group and the money group are expected to take turns, with neither shown in
      // between and never both at once.
      Assert.Equal( new string[] { "False False", "True False", "False False", "False True", "False False" }, groups );
      Assert.Equal( new string[] { "DontHearCharacter_01", "DontHearCharacter_02", "DontHearCharacter_03", "DontHearCharacter_02", "DontHearCharacter_01" }, characters.GetRange( 0, 5 ) );
      // The first entry is null because the gold sprite has no name yet on the first recorded
      // frame.
      Assert.Equal( new string[] { null, "DontHearMoney_Gold_01", "DontHearMoney_Gold_02", "DontHearMoney_Gold_03", "DontHearMoney_Gold_04", "DontHearMoney_Gold_01" }, coins.GetRange( 0, 6 ) );
   }
}
