// Stand-in for NGUI's tweens (no package serves NGUI): the animation of the rendered picture is not
// rebuilt; a tween only keeps its state, enabled and playing forward from its start.
using UnityEngine;

public class UITweener : MonoBehaviour
{
   public float tweenFactor;
   public bool isPlayingForward;

   public void ResetToBeginning ()
   {
      tweenFactor = 0.0f;
   }

   public void PlayForward ()
   {
      isPlayingForward = true;
      enabled = true;
   }
}

public class TweenPosition : UITweener
{
}

public class TweenAlpha : UITweener
{
}
