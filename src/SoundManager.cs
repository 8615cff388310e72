using UnityEngine;

public class SoundManager : MonoBehaviour {

   private const float VOLUME_DOWN_SPEED = 0.5f;

   public static SoundManager instance;

   // One BGM source per eSceneType and one effect source per eEffectSoundType, in their order.
   public AudioSource[] bgmSources;
   public AudioSource[] effectSources;

   private bool m_isVolumeDown;
   private eSceneType m_volumeDownScene;
   private float m_volumeDownTarget;

   void Awake ()
   {
      instance = this;
   }

   void Update ()
   {
      if( !m_isVolumeDown )
         return;

      // Lowers the BGM volume frame by frame until it reaches the target.
      AudioSource bgm = bgmSources[(int)m_volumeDownScene];
      bgm.volume = System.Math.Max( m_volumeDownTarget, bgm.volume - VOLUME_DOWN_SPEED * Time.deltaTime );

      if( bgm.volume <= m_volumeDownTarget )
         m_isVolumeDown = false;
   }

   public void StartVolumeDownBGM ( eSceneType scene, float volume )
   {
      m_volumeDownScene = scene;
      m_volumeDownTarget = volume;
      m_isVolumeDown = true;
   }

   public void StopBGM ( eSceneType scene )
   {
      bgmSources[(int)scene].Stop();
   }

   public void PlayEffect ( eEffectSoundType type )
   {
      effectSources[(int)type].Play();
   }
}
