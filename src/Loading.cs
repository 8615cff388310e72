/*
 * Shows a loading screen between two scenes. Awake picks a random character and shows its first
 * frame, and Start reads the previous and next scenes from the game manager, frees memory, clears
 * popups, fades the old music and shows a random tip. Update runs two timers: one flips the
 * character between two frames, and the other counts ticks and loads the next scene after a random
 * number of them.
 */
using UnityEngine;

public class Loading : UIBase {

   public UILabel textLabel;
   public UILabel versionLabel;
   public UILabel loadingLabel;
   public UISprite character;

   private eSceneType m_prevScene;
   private eSceneType m_nextScene;

   /// <summary>
   /// Each entry is a sprite-name prefix; the frame shown is the prefix plus "_1" or "_2".
   /// </summary>
   private string[] m_charArr =
   {
      "Character_01_01", "Character_01_02", "Character_01_03",
      "Character_01_04", "Character_01_05", "Character_01_06",
      "Character_01_07", "Character_01_08", "Character_01_09",
      "Character_02_01", "Character_02_02", "Character_02_03", 
      "Character_02_04", "Character_02_05", "Character_02_06", "Character_02_07",
      "Character_03_01", "Character_03_02", "Character_03_03",
      "Character_03_04", "Character_03_05", "Character_03_06",
      "Character_03_07", "Character_03_08",
      "Character_04_01", "Character_04_02", "Character_04_03"
   };

   private int m_count;
   private int m_checkCount;
   private int m_characterImgNum;
   private int m_characterImgIndex;

   private float m_time;
   private float m_passTime;
   private float m_characterTime;
   private float m_characterPassTime;


   void Awake ()
   {
      m_characterImgIndex = 1;
      m_characterImgNum = Random.Range( 0, m_charArr.Length );

      character.spriteName = m_charArr[m_characterImgNum] + "_1";
      character.MakePixelPerfect_x5();
      character.transform.localScale = new Vector3( 2, 2, 2 );

      versionLabel.text = GameManager.instance.bundleVersion;
   }

	// Use this for initialization
	public void Start () {
      m_prevScene = (eSceneType)GameManager.instance.prevSceneNum;
      m_nextScene = (eSceneType)GameManager.instance.nextSceneNum;

      // Random.Range with ints excludes the upper bound, so this gives 4, 5 or 6 ticks.
      m_checkCount = Random.Range(4,7);

      System.GC.Collect();
      Resources.UnloadUnusedAssets();

      PopupManager.instance.Clear();

      SoundManager.instance.StartVolumeDownBGM( m_prevScene, 0.0f );

      // Gives 1 through loadingTextCount; for 3 the key is "LoadingText03".
      int num = Random.Range(1,GameManager.instance.etcData.loadingTextCount+1);
      this.textLabel.text = LocalizeManager.instance.Get( string.Format("LoadingText{0:00}",num) );
      this.loadingLabel.text = LocalizeManager.instance.Get( "Loading" );
	}
	
	// Update is called once per frame
	void Update () {
      // Both timers start at zero, so the first tick lands on the second frame and later ticks
      // come about every second; with m_checkCount 4 the next scene loads roughly three seconds
      // in.
      if( m_time > m_passTime )
      {
         m_count++;

         if( m_count >= m_checkCount )
         {
            SoundManager.instance.StopBGM( m_prevScene );
            Application.LoadLevel( (int)m_nextScene );
         }

         m_time = Time.deltaTime;
         m_passTime = Time.deltaTime + 1.0f;
      }
      else
      {
         m_time += Time.deltaTime;
      }


      if( m_characterTime > m_characterPassTime )
      {
         // Awake already shows "_1", and the first pass here shows index 1 again before the frames
         // alternate between _1 and _2 about every 0.4 s.
         character.spriteName = m_charArr[m_characterImgNum] + "_" + m_characterImgIndex;
         character.MakePixelPerfect_x5();
         character.transform.localScale = new Vector3( 2, 2, 2 );

         m_characterImgIndex++;

         if( m_characterImgIndex > 2 )
            m_characterImgIndex = 1;

         m_characterTime = Time.deltaTime;
         m_characterPassTime = Time.deltaTime + 0.4f;
      }
      else
      {
         m_characterTime += Time.deltaTime;
      }
	}
}
