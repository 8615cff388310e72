/*
 * Keeps the inspector's settings and the player's state for the other scripts, reached through the
 * static instance that Awake assigns; Awake also calls LocalizeManager's Clear and then Init.
 * GetMyGradeData and GetCurrSubGradeData index their arrays by the player's grade and sub-grade
 * numbers, so an out-of-range number throws IndexOutOfRangeException, and subGrade Normal reads
 * index 0.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

   public static GameManager instance;

   public float screenRatio = 1.0f;
   public string bundleVersion;
   public int prevSceneNum;
   public int nextSceneNum;
   public EtcData etcData;
   // Slot 1 is at index 0.
   public Vector3[] charPosArr;
   public GradeData[] gradeDatas;
   public SubGradeData[] subGradeDatas;

   public PlayerInfo myPlayerInfo = new PlayerInfo();
   public bool isGamePause;
   public bool isGameEnd;

   private bool m_isEventStory;

   public bool isEventStory { get { return m_isEventStory; } }

   void Awake ()
   {
      instance = this;

      LocalizeManager.instance.Clear();
      LocalizeManager.instance.Init();
   }

   public void SetEventStory ( bool isEventStory )
   {
      m_isEventStory = isEventStory;
   }

   public GradeData GetMyGradeData ()
   {
      return gradeDatas[myPlayerInfo.grade];
   }

   public SubGradeData GetCurrSubGradeData ()
   {
      return subGradeDatas[(int)myPlayerInfo.subGrade];
   }
}
