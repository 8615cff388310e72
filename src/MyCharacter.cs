/*
 * Drives the player's own character sprite. Awake caches the sprite and animation components, and
 * RefreshCharSprite picks the image prefix from the normal grade or the current sub-grade, shows
 * frame one and starts the animation after a short random delay. Clicks show a half-second fire
 * effect. A pending event story shows a bubble; clicking it clears the flag and passes the story
 * index and image prefix to the registered callback. The move methods place the character at a
 * slot from the game manager's position table.
 */
using UnityEngine;

public class MyCharacter : CharacterBase {


   public delegate void ClickEventStoryCallback( int _eventStoryIndex, string _imgPath );


   public UISprite fireEffectSprite;
   public UISprite eventSprite;

   private const float FIRE_TIME_GAB = 0.5f;

   /// <summary>
   /// True only after MoveMyPosition and false after MovePostion; Update plays the hard-work
   /// animation only while it is true.
   /// </summary>
   private bool m_isMyPosition;

   private bool m_isClickMyChar;

   private int m_eventStoryIndex;

   private float m_time;
   private float m_passTime;

   private ClickEventStoryCallback m_clickEventStoryCallback;


	// Use this for initialization
	protected override void Awake () {
		m_charSprite	= transform.GetComponent<UISprite>();
		m_charCA		   = transform.GetComponent<CharacterAnimation>();


      RefreshCharSprite();
	}
	
	// Update is called once per frame
	void Update () {
      // ShowHardWorkAni is called again on every frame while the work count stays above zero.
      if( m_isMyPosition )
      {
         if( GameManager.instance.myPlayerInfo.currWorkCount > 0 )
         {
            this.ShowHardWorkAni();
         }
      }

      if( !m_isClickMyChar )
         return;

      // The click set m_passTime half a second past m_time, so the effect hides about 0.5 s after
      // it showed.
      if( m_time > m_passTime )
      {
         fireEffectSprite.gameObject.SetActive(false);
         m_isClickMyChar = false;
      }
      else
      {
         m_time += Time.deltaTime;
      }
	}


   public void SetClickEventStoryCallback ( ClickEventStoryCallback callback ) 
   {
      m_clickEventStoryCallback = callback;
   }


   public void RefreshCharSprite ()
   {
      // 노멀 등급일 경우
      if( GameManager.instance.myPlayerInfo.subGrade == eSubGrade.Normal )
      {
         GradeData gradeData = GameManager.instance.GetMyGradeData();
         // imgPath is a format string whose {0} takes "01"; the frame name then adds "_1".
         m_charImgPath = string.Format(gradeData.imgPath,"01");
      }
      else   // 등급이 있는 경우
      {
         SubGradeData subGradeData = GameManager.instance.GetCurrSubGradeData();
         m_charImgPath = string.Format(subGradeData.imgPath, "01");
      }

      m_charSprite.spriteName = m_charImgPath + "_1";
      m_charSprite.MakePixelPerfect_x5();

      m_charCA.enabled = false;
      this.eventSprite.gameObject.SetActive(false);

      // Invoke calls the method by name after 0 to 1 s, so renaming StartCharacterAnimation means
      // changing this string too.
      float time = Random.Range(0.0f,1.0f);
      Invoke("StartCharacterAnimation", time);
   }

   private void StartCharacterAnimation (  )
   {
      m_charCA.enabled = true;
      m_charCA.namePrefix = m_charImgPath;
   }

   public void OnClickMyCharacter ()
   {
      if( GameManager.instance.isGamePause )
         return;

      if( GameManager.instance.isGameEnd )
         return;

      // Clicks while the effect shows are ignored and do not restart its timer.
      if( !m_isClickMyChar )
      {
         m_isClickMyChar = true;
         m_time = Time.deltaTime;
         m_passTime = Time.deltaTime + FIRE_TIME_GAB;
         fireEffectSprite.gameObject.SetActive( true );
         SoundManager.instance.PlayEffect( eEffectSoundType.Burning );
      }
   }

   public void OnClickEventStory ()
   {
      if( !GameManager.instance.isEventStory )
         return;

      GameManager.instance.SetEventStory( false );
      eventSprite.gameObject.SetActive( false );

      if( m_clickEventStoryCallback != null )
      {
         m_clickEventStoryCallback.Invoke( m_eventStoryIndex, m_charImgPath );
      }
   }

   /// <summary>
   /// index is 1-based; 0, a negative value or any value past charPosArr.Length is ignored.
   /// </summary>
   public void MovePostion ( int index ) 
   {
      if( GameManager.instance.isGameEnd )
         return;

      if( index <= 0 || index > GameManager.instance.charPosArr.Length )
         return;

      m_isMyPosition = false;
      Vector3 position = GameManager.instance.charPosArr[index-1];
      // The character stands 80 units to the right of the slot; a slot at (100, 50) gives (180,
      // 50).
      position.x += 80.0f;
      transform.localPosition = position;
   }

   public void MoveMyPosition ( int index )
   {
      if( GameManager.instance.isGameEnd )
         return;

      if( index <= 0 || index > GameManager.instance.charPosArr.Length )
         return;

      m_isMyPosition = true;
      transform.localPosition = GameManager.instance.charPosArr[index-1];
   }

   public void StartFeverTime ()
   {
      this.eventSprite.gameObject.SetActive(false );
   }

   public void EndFeverTime ()
   {
      // The event bubble comes back while an event story is still pending.
      this.eventSprite.gameObject.SetActive( GameManager.instance.isEventStory );
   }

   public void ChangeEventStroyState ( int eventStoryIndex ) 
   {
      // The index is held until the bubble is clicked and is then passed to the callback.
      m_eventStoryIndex = eventStoryIndex;
      GameManager.instance.SetEventStory( true );
      this.eventSprite.gameObject.SetActive( true );
   }
}
