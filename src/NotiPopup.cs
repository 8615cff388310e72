/*
 * Loops a two-part popup animation. Update runs separate timers: a 0.5 s step counter that drives
 * the loop, a 0.1 s character frame cycle, a 0.1 s cycle for the copper, silver and gold coin
 * sprites, and a 0.05 s hand pose stepper. In the Nag half both hands rise from standby to a block
 * pose and the nag group appears. In the Money half the left hand steps back down and the money
 * group appears. SettingDatas sets each half's starting pose, and StartHand and StartNag begin its
 * hand run and its group.
 */
using UnityEngine;

public class NotiPopup : CommonPopup {

   /// <summary>
   /// This is the wait after a hand run passes its last pose before the run's counter moves again;
   /// the pose on screen stays the same.
   /// </summary>
   private const float HAND_ANI_PAUSE_TIME = 1.0f;

   /// <summary>
   /// Order matters: a block run adds one per step from StandBy to Block, and a release run
   /// subtracts one back to StandBy.
   /// </summary>
   private enum eHandState
   {
      None = 0,
      StandBy     ,
      Move01      ,
      Move02      ,
      Move03      ,
      Block       ,
      Count
   }

   private enum eHandType
   {
      None = 0,
      Left        ,
      Right       ,
      Count
   }

   private enum eNagType
   {
      Nag  = 0 ,
      Money
   }

   public UISprite m_character;
   public UISprite m_handLeft;
   public UISprite m_handRight;
   public UISprite m_moneyCopper;
   public UISprite m_moneySilver;
   public UISprite m_moneyGold;
   public TweenPosition m_handLeftTP;
   public TweenPosition m_handRightTP;
   public TweenAlpha m_nagGroupTA;
   public TweenAlpha m_moneyGroupTA;

   private eHandState m_currHandState;
   private eNagType m_type;

   /// <summary>
   /// StartHand sets one of these and SettingDatas clears both, so in this loop at most one runs;
   /// both share m_handTime and m_handPassTime.
   /// </summary>
   private bool m_handBlockAni;
   private bool m_handReleaseAni;

   /// <summary>
   /// This is the loop step, from 0 to 10, advanced once every 0.5 s.
   /// </summary>
   private int m_currSequence;
   private int m_characterSequence;
   private int m_moneySequence;

   private float m_handTime;
   private float m_handPassTime;
   private float m_sequenceTime;
   private float m_sequencePassTime;
   private float m_characterTime;
   private float m_characterPassTime;
   private float m_moneyTime;
   private float m_moneyPassTime;


   void Start ()
   {
      m_type = eNagType.Nag;

      m_handLeftTP.enabled = false;
      m_handRightTP.enabled = false;

      m_currSequence = 0;
      m_characterSequence = 1;
      m_moneySequence = 1;
      
      // Each timer starts at this frame's delta with its deadline one interval later, so its first
      // tick comes after about that interval.
      m_sequenceTime = Time.deltaTime;
      m_sequencePassTime = Time.deltaTime + 0.5f;
      m_characterTime = Time.deltaTime;
      m_characterPassTime = Time.deltaTime + 0.1f;
      m_moneyTime = Time.deltaTime;
      m_moneyPassTime = Time.deltaTime + 0.1f;

      SettingDatas();
   }

   void Update ()
   {
      // Timeline in seconds: step 1 at 0.5 starts the hands, 2 at 1.0 shows the nag group, 5 at
      // 2.5 switches to Money and starts the release, 6 at 3.0 shows the money group, and 10 at
      // 5.0 resets; steps 3, 4, 7, 8 and 9 just hold.
      if( m_sequenceTime > m_sequencePassTime )
      {
         m_sequenceTime = Time.deltaTime;
         m_sequencePassTime = Time.deltaTime + 0.5f;

         m_currSequence++;

         switch( m_currSequence )
         {
         case 1:
            this.StartHand();
            break;
         case 2:
            this.StartNag();
            break;
         case 5:
            m_type = eNagType.Money;
            SettingDatas();
            this.StartHand();
            break;
         case 6:
            this.StartNag();
            break;
         case 10:
            m_type = eNagType.Nag;
            // Setting 0 makes the next step 1 again, so the loop repeats every 5 s.
            m_currSequence = 0;
            SettingDatas();
            break;
         }
      }
      else
      {
         m_sequenceTime += Time.deltaTime;
      }

      if( m_characterTime > m_characterPassTime )
      {
         m_characterTime = Time.deltaTime;
         m_characterPassTime = Time.deltaTime + 0.1f;

         // Frames run 01, 02, 03, 02 because sequence 4 maps to 02, which gives a back-and-forth
         // motion.
         m_character.spriteName = string.Format( "DontHearCharacter_{0:00}", ((m_characterSequence==4)?2:m_characterSequence) );
         // With a free aspect MakePixelPerfect sets the sprite's native width and height; with a
         // width-based aspect the doubled width then scales the height too, so the sprite shows at
         // twice its size.
         m_character.keepAspectRatio = UIWidget.AspectRatioSource.Free;
         m_character.MakePixelPerfect();
         m_character.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
         m_character.width = m_character.width * 2;

         m_characterSequence++;

         if( m_characterSequence > 4 )
         {
            m_characterSequence = 1;
         }
      }
      else
      {
         m_characterTime += Time.deltaTime;
      }

      // Coin frames run 01 to 04 for all three coin sprites together.
      if( m_moneyTime > m_moneyPassTime )
      {
         m_moneyTime = Time.deltaTime;
         m_moneyPassTime = Time.deltaTime + 0.1f;

         m_moneyCopper.spriteName = string.Format( "DontHearMoney_Copper_{0:00}", m_moneySequence );
         m_moneySilver.spriteName = string.Format( "DontHearMoney_Silver_{0:00}", m_moneySequence );
         m_moneyGold.spriteName   = string.Format( "DontHearMoney_Gold_{0:00}", m_moneySequence );

         m_moneySequence++;

         if( m_moneySequence > 4 )
         {
            m_moneySequence = 1;
         }
      }
      else
      {
         m_moneyTime += Time.deltaTime;
      }

      if( m_handBlockAni )
      {
         if( m_handTime > m_handPassTime )
         {
            // From StandBy the run shows Move01, Move02, Move03 and Block 0.05 s apart; past Block
            // the counter only moves every HAND_ANI_PAUSE_TIME and nothing is redrawn until
            // SettingDatas resets it.
            m_currHandState++;

            if( m_currHandState >= eHandState.Count )
            {
               m_handTime = Time.deltaTime;
               m_handPassTime = Time.deltaTime + HAND_ANI_PAUSE_TIME;
            }
            else
            {
               m_handTime = Time.deltaTime;
               m_handPassTime = Time.deltaTime + 0.05f;

               m_handLeft.spriteName = GetHandSpriteName( m_currHandState );
               m_handLeft.keepAspectRatio = UIWidget.AspectRatioSource.Free;
               m_handLeft.MakePixelPerfect();
               m_handLeft.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
               m_handLeft.width = m_handLeft.width * 2;

               m_handRight.spriteName = GetHandSpriteName( m_currHandState );
               m_handRight.keepAspectRatio = UIWidget.AspectRatioSource.Free;
               m_handRight.MakePixelPerfect();
               m_handRight.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
               m_handRight.width = m_handRight.width * 2;

			      m_handLeft.transform.localPosition = GetHandPosition( m_currHandState, eHandType.Left );
			      m_handRight.transform.localPosition = GetHandPosition( m_currHandState, eHandType.Right );
            }
         }
         else
         {
            m_handTime += Time.deltaTime;
         }
      }

      if( m_handReleaseAni )
      {
         if( m_handTime > m_handPassTime )
         {
            // From Block the run shows Move03, Move02, Move01 and StandBy; only the left hand is
            // redrawn, so the right hand keeps its block pose.
            m_currHandState--;

            if( m_currHandState <= eHandState.None )
            {
               m_handTime = Time.deltaTime;
               m_handPassTime = Time.deltaTime + HAND_ANI_PAUSE_TIME;
            }
            else
            {
               m_handTime = Time.deltaTime;
               m_handPassTime = Time.deltaTime + 0.05f;

               m_handLeft.spriteName = GetHandSpriteName( m_currHandState );
               m_handLeft.keepAspectRatio = UIWidget.AspectRatioSource.Free;
               m_handLeft.MakePixelPerfect();
               m_handLeft.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
               m_handLeft.width = m_handLeft.width * 2;

			      m_handLeft.transform.localPosition = GetHandPosition( m_currHandState, eHandType.Left );
            }
         }
         else
         {
            m_handTime += Time.deltaTime;
         }
      }
   }

   private void SettingDatas ()
   {
      // Both groups are hidden and both hand runs are stopped before the new half sets its
      // starting pose.
      m_nagGroupTA.enabled = false;
      m_nagGroupTA.gameObject.SetActive( false );

      m_moneyGroupTA.enabled = false;
      m_moneyGroupTA.gameObject.SetActive( false );

      m_handBlockAni = false;
      m_handReleaseAni = false;

      switch( m_type )
      {
      case eNagType.Nag:
         m_currHandState = eHandState.StandBy;
         m_handLeft.spriteName = "DontHearHandStandBy";
         m_handRight.spriteName = "DontHearHandStandBy";

         // The Nag half restarts both hand tweens from their beginning.
         m_handLeftTP.enabled = true;
         m_handLeftTP.ResetToBeginning();
         m_handLeftTP.PlayForward();

         m_handRightTP.enabled = true;
         m_handRightTP.ResetToBeginning();
         m_handRightTP.PlayForward();
         break;
      case eNagType.Money:
         // The Money half starts at the Block pose so that the release run can walk back from it.
         m_currHandState = eHandState.Block;
         m_handLeft.spriteName = "DontHearHandBlock";
         m_handRight.spriteName = "DontHearHandBlock";
         break;
      }

      m_handLeft.transform.localPosition = GetHandPosition( m_currHandState, eHandType.Left );
      m_handLeft.keepAspectRatio = UIWidget.AspectRatioSource.Free;
      m_handLeft.MakePixelPerfect();
      m_handLeft.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
      m_handLeft.width = m_handLeft.width * 2;
      m_handRight.transform.localPosition = GetHandPosition( m_currHandState, eHandType.Right );
      m_handRight.keepAspectRatio = UIWidget.AspectRatioSource.Free;
      m_handRight.MakePixelPerfect();
      m_handRight.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
      m_handRight.width = m_handRight.width * 2;
   }

   private void StartHand ()
   {
      // The hand tweens stop before the stepped run starts, and its first pose comes about 0.05 s
      // later.
      m_handLeftTP.enabled = false;
      m_handRightTP.enabled = false;

      switch( m_type )
      {
      case eNagType.Nag:
         m_handBlockAni = true;
         break;
      case eNagType.Money:
         m_handReleaseAni = true;
         break;
      }

      m_handTime = Time.deltaTime;
      m_handPassTime = Time.deltaTime + 0.05f;
   }

   private void StartNag ()
   {
      switch( m_type )
      {
      case eNagType.Nag:
         m_nagGroupTA.enabled = true;
         m_nagGroupTA.gameObject.SetActive( true );
         break;
      case eNagType.Money:
         m_moneyGroupTA.enabled = true;
         m_moneyGroupTA.gameObject.SetActive( true );
         break;
      }
   }

   private Vector3 GetHandPosition ( eHandState state, eHandType type ) 
   {
      // None, Count or any other value leaves the hand at the origin.
      Vector3 position = Vector3.zero;

      switch( state )
      {
      case eHandState.StandBy:
         position = new Vector3( -70, 0, 0 );
         break;
      case eHandState.Move01:
         position = new Vector3( -76, 16, 0 );
         break;
      case eHandState.Move02:
         position = new Vector3( -86, 46, 0 );
         break;
      case eHandState.Move03:
         position = new Vector3( -75, 63, 0 );
         break;
      case eHandState.Block:
         position = new Vector3( -60, 80, 0 );
         break;
      }

      // The right hand mirrors the left across x: Move02 is (-86, 46) on the left and (86, 46) on
      // the right.
      if( type == eHandType.Right )
      {
         position.x = -position.x;
      }

      return position;
   }

   private string GetHandSpriteName ( eHandState state )
   {
      // States without a case give an empty sprite name.
      string spriteName = string.Empty;
      switch( state )
      {
      case eHandState.StandBy:
         spriteName = "DontHearHandStandBy";
         break;
      case eHandState.Move01:
         spriteName = "DontHearHandMove_01";
         break;
      case eHandState.Move02:
         spriteName = "DontHearHandMove_02";
         break;
      case eHandState.Move03:
         spriteName = "DontHearHandMove_03";
         break;
      case eHandState.Block:
         spriteName = "DontHearHandBlock";
         break;
      }

      return spriteName;
   }
}
