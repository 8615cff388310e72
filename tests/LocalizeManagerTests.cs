/*
 * Checks LocalizeManager in the state a game start leaves it: Scene.Game and one frame let
 * GameManager's Awake clear and initialise it. After that, Get answers in the current language and
 * gives empty text for empty, null or unknown keys, and Clear falls back to English and empties
 * the table. The last test edits the Japanese text out of the table's first entry on disk and
 * restores the file afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class LocalizeManagerTests {

   /// <summary>
   /// Singleton keeps one instance for the whole process, so each test relies on GameManager's
   /// Awake to reset it.
   /// </summary>
   private static LocalizeManager localize { get { return LocalizeManager.instance; } }

   [Fact]
   public void TheGameStartLoadsTheTableAndGetAnswersInTheCurrentLanguage ()
   {
      Scene.Game();
      Scene.Run( Scene.FRAME_TIME );

      localize.SetCurrLanguage( LocalizeManager.eLanguageType.Japanese );
      Assert.Equal( "ロード中...", localize.Get( "Loading" ) );
      Assert.Equal( "努力はいつか報われる。", localize.Get( "LoadingText02" ) );

      localize.SetCurrLanguage( LocalizeManager.eLanguageType.French );
      Assert.Equal( "Chargement...", localize.Get( "Loading" ) );
   }

   [Fact]
   public void ClearTakesTheSystemLanguageElseEnglishAndEmptiesTheTable ()
   {
      Scene.Game( "ja-JP" );
      Scene.Run( Scene.FRAME_TIME );
      Assert.Equal( LocalizeManager.eLanguageType.Japanese, localize.currLanguage );
      Assert.Equal( "ロード中...", localize.Get( "Loading" ) );

      // The stub's systemLanguage reads this culture. pt-BR's own name, PortugueseBrazil, is not a
      // SystemLanguage, so its parent pt gives Portuguese.
      CultureInfo.CurrentUICulture = new CultureInfo( "pt-BR" );
      localize.SetCurrLanguage();
      Assert.Equal( LocalizeManager.eLanguageType.PortugueseBrazil, localize.currLanguage );

      CultureInfo.CurrentUICulture = new CultureInfo( "de-DE" );
      localize.Clear();

      Assert.Equal( LocalizeManager.eLanguageType.English, localize.currLanguage );
      Assert.Equal( "", localize.Get( "Loading" ) );
   }

   [Fact]
   public void KeysAndTypesOutOfTheTableAndMissingLanguageNodes ()
   {
      Scene.Game();
      Scene.Run( Scene.FRAME_TIME );
      Assert.Equal( "", localize.Get( "" ) );
      Assert.Equal( "", localize.Get( null ) );
      Assert.Equal( "", localize.Get( "NoSuchKey" ) );

      localize.SetCurrLanguage( LocalizeManager.eLanguageType.Count );
      Assert.Equal( LocalizeManager.eLanguageType.English, localize.currLanguage );

      // The first entry loses its Japanese node: that text is empty and the rest of the table loads.
      string file = Path.Combine( AppContext.BaseDirectory, "Resources", "XML", "Localization.xml" );
      string table = File.ReadAllText( file );
      try
      {
         // The count of 1 removes only the first Japanese element.
         File.WriteAllText( file, new Regex( "<Japanese>[^<]*</Japanese>" ).Replace( table, "", 1 ) );
         Scene.Game();
         Scene.Run( Scene.FRAME_TIME );
         localize.SetCurrLanguage( LocalizeManager.eLanguageType.Japanese );

         Assert.Equal( "", localize.Get( "Loading" ) );
         Assert.Equal( "努力はいつか報われる。", localize.Get( "LoadingText02" ) );
      }
      finally
      {
         // This runs even when an assertion fails, so later tests read the full table.
         File.WriteAllText( file, table );
      }
   }
}
