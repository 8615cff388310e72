/*
 * Supplies the setup and frame loop shared by the tests. Game builds a GameManager and a
 * SoundManager with fixed field values and sets the UI culture. Add creates a named GameObject
 * carrying one component of the requested type, and Run advances the engine a frame at a time.
 * Tests call Game before adding their own objects.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Builds the first scene's managers with their inspector values, as a Unity scene holds them, and runs
/// frames of 1/30 s.
/// </summary>
public static class Scene {

   public const float FRAME_TIME = 1.0f / 30.0f;

   public static GameManager Game ( string culture = "en-US" )
   {
      Engine.Clear();
      // The culture comes from the parameter and defaults to en-US.
      CultureInfo.CurrentUICulture = new CultureInfo( culture );

      GameManager gameManager = Add<GameManager>( "GameManager" );
      gameManager.bundleVersion = "2.1.0";
      gameManager.prevSceneNum = (int)eSceneType.Title;
      gameManager.nextSceneNum = (int)eSceneType.Game;
      gameManager.etcData = new EtcData { loadingTextCount = 2 };
      gameManager.charPosArr = new Vector3[] { new Vector3( -100, 50, 0 ), new Vector3( 100, 50, 0 ) };
      gameManager.gradeDatas = new GradeData[] { new GradeData { imgPath = "Character_01_{0}" }, new GradeData { imgPath = "Character_02_{0}" } };
      // The first slot is left null, and only the second sub-grade has an image path.
      gameManager.subGradeDatas = new SubGradeData[] { null, new SubGradeData { imgPath = "Character_03_{0}" } };

      SoundManager soundManager = Add<SoundManager>( "SoundManager" );
      soundManager.bgmSources = new AudioSource[] { Add<AudioSource>( "BGM_Title" ), Add<AudioSource>( "BGM_Loading" ), Add<AudioSource>( "BGM_Game" ) };
      soundManager.effectSources = new AudioSource[] { Add<AudioSource>( "Effect_Burning" ) };
      return gameManager;
   }

   public static T Add<T> ( string name ) where T : Component, new()
   {
      return new GameObject( name ).AddComponent<T>();
   }

   public static void Run ( float seconds, Action afterFrame = null )
   {
      // Rounding keeps float error from costing a frame, so 5.8 s gives exactly 174 frames.
      for( int i = 0; i < Math.Round( seconds / FRAME_TIME ); i++ )
      {
         Engine.Frame( FRAME_TIME );
         // The callback sees the state after the frame has been applied.
         if( afterFrame != null )
            afterFrame();
      }
   }
}
