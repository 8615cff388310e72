/*
 * Once in Awake, multiplies the object's local x and y scale by the game manager's screen ratio,
 * leaving z; a ratio of 1.5 turns (2, 2, 1) into (3, 3, 1).
 */
using UnityEngine;

public class JEAnchor : MonoBehaviour {

   public enum eSide
   {
      None      = 0,
      BottomLeft     ,
      Left           ,
      TopLeft        ,
      Top            ,
      TopRight       ,
      Right          ,
      BottomRight    ,
      Bottom         ,
      Center         ,
      Count
   }

   public eSide m_side;

   void Awake ()
   {
      Vector3 newScale = transform.localScale;
      newScale.x = newScale.x * GameManager.instance.screenRatio;
      newScale.y = newScale.y * GameManager.instance.screenRatio;
      transform.localScale = newScale;
   }
}
