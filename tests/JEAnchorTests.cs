/*
 * Checks that two frames after it is added, an anchor's x and y scale are multiplied by the screen
 * ratio: (2, 4, 3) at 1.5 becomes (3, 6, 3).
 */
using UnityEngine;
using Xunit;

public class JEAnchorTests {

   [Fact]
   public void WakingScalesXAndYByTheScreenRatio ()
   {
      Scene.Game().screenRatio = 1.5f;
      JEAnchor anchor = Scene.Add<JEAnchor>( "Anchor" );
      anchor.transform.localScale = new Vector3( 2, 4, 3 );

      Scene.Run( Scene.FRAME_TIME * 2 );

      Assert.Equal( new Vector3( 3, 6, 3 ), anchor.transform.localScale );
   }
}
