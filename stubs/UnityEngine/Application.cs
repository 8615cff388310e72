// Stand-in for Unity's engine (it can't run here): the application's language and the scene index.
using System;
using System.Globalization;

namespace UnityEngine {

   public enum SystemLanguage
   {
      Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
      Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
      Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
      Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
      ChineseTraditional, Unknown
   }

   public static class Application
   {
      // The machine's current UI culture, or the first of its parents whose English name, letters only,
      // is a language's name: ja-JP gives Japanese, zh-CN (through zh-Hans) ChineseSimplified.
      public static SystemLanguage systemLanguage
      {
         get
         {
            SystemLanguage language;
            for( CultureInfo culture = CultureInfo.CurrentUICulture; culture.Name != ""; culture = culture.Parent )
            {
               string name = new string( Array.FindAll( culture.EnglishName.ToCharArray(), char.IsLetter ) );
               if( Enum.TryParse( name, out language ) )
                  return language;
            }
            return SystemLanguage.Unknown;
         }
      }

      public static int loadedLevel { get; internal set; }

      public static void LoadLevel ( int index )
      {
         loadedLevel = index;
      }
   }
}
