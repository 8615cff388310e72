using UnityEngine;

/// <summary>
/// While enabled, alternates the sprite between namePrefix_1 and namePrefix_2 every 0.4 seconds, twice
/// as fast on a frame after ShowHardWorkAni asked.
/// </summary>
public class CharacterAnimation : MonoBehaviour {

   private const float ANI_TIME_GAB = 0.4f;

   public string namePrefix;

   private UISprite m_sprite;
   private int m_imgIndex = 1;
   private float m_time;
   private bool m_isHardWork;

   void Awake ()
   {
      m_sprite = GetComponent<UISprite>();
   }

   void Update ()
   {
      m_time += m_isHardWork ? Time.deltaTime * 2.0f : Time.deltaTime;
      m_isHardWork = false;

      if( m_time < ANI_TIME_GAB )
         return;

      m_time -= ANI_TIME_GAB;
      m_imgIndex = ( m_imgIndex == 1 ) ? 2 : 1;
      m_sprite.spriteName = namePrefix + "_" + m_imgIndex;
      m_sprite.MakePixelPerfect_x5();
   }

   public void ShowHardWorkAni ()
   {
      m_isHardWork = true;
   }
}
