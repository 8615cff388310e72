/*
 * Holds every localized text as a key mapped to an array with one text per language, read from an
 * XML resource. Init sets the language names, whose order must match eLanguageType, and loads the
 * table; Get then picks the text at the current language's enum value. The current language is
 * English until SetCurrLanguage picks one from the system language or a given type, and Clear
 * resets it that way while emptying the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class LocalizeManager : Singleton<LocalizeManager> {

   public enum eLanguageType
   {
      English     = 0,
      Japanese       ,
      PortugueseBrazil       ,
      ChineseSimplified       ,
      ChineseTraditional       ,
      Spanish        ,
      PortuguesePortugal        ,
      French         ,
      Korean         ,
      Russian        ,
      Polish         ,
      SpanishMexico        ,
      Count
   }


   private eLanguageType m_currLanguage;
   private string[] m_languages;
   private Dictionary<string, string[]> m_localizeList = new Dictionary<string, string[]>();


   public eLanguageType currLanguage { get { return m_currLanguage; } }
   public string[] languages { get { return m_languages; } }
   public Dictionary<string, string[]> localizeList { get { return m_localizeList; } }

      public void Init ()
   {
      // These names are the XML child element names, and each one's position is the index Get
      // uses, so a language added here needs an enum value at the same place.
      m_languages = new string[]
      {
         "English",
         "Japanese",
         "PortugueseBrazil",
         "ChineseSimplified",
         "ChineseTraditional",
         "Spanish",
         "PortuguesePortugal",
         "French",
         "Korean",
         "Russian",
         "Polish",
         "SpanishMexico"
      };

      LoadLocalization ();
   }

   public void Clear () 
	{
      // After Clear, every Get returns empty until Init loads the table again.
      SetCurrLanguage();

      m_localizeList.Clear();
	}

   public void SetCurrLanguage ()
   {
      string systemLanguage = Application.systemLanguage.ToString();

      eLanguageType lang = eLanguageType.English;

      // Walks the enum in order and keeps the first name that the system language starts with, or that
      // starts with it (plain Portuguese or Chinese takes the first of its kinds); English is the default.
      for( int i = 0; i < (int)eLanguageType.Count; i++ )
      {
         if( systemLanguage.StartsWith( lang.ToString() ) || lang.ToString().StartsWith( systemLanguage ) )
         {
            m_currLanguage = lang;
            break;
         }
         else
         {
            m_currLanguage = eLanguageType.English;
         }

         lang++;
      }
   }

   public void SetCurrLanguage ( eLanguageType type )
   {
      // Count or anything past it falls back to English.
      if( type < eLanguageType.Count )
      {
         m_currLanguage = type;
      }
      else
      {
         m_currLanguage = eLanguageType.English;
      }
   }

   public string Get ( string key ) 
	{
      if( string.IsNullOrEmpty(key) )
      {
         return string.Empty;
      }

      // A key with no entry gives an empty string rather than an exception.
      if( !m_localizeList.ContainsKey(key) )
      {
         return string.Empty;
      }

      string[] texts;
      m_localizeList.TryGetValue(key, out texts);

		// Korean is 8, so it returns texts[8], which was filled from the <Korean> element.
		return texts[(int)m_currLanguage];
	}

   private void LoadLocalization () 
   {
      string path = "XML/Localization";

      TextAsset textAsset = Resources.Load<TextAsset>(path);

      if( textAsset == null )
      {
         Debug.Log("LocalizeManager:: LoadLocalization - textAsset is null. path : " + path);
         return;
      }

      XmlDocument xmlDoc = new XmlDocument();
      // The text must have a Localizations root whose Localization children each hold a Key
      // element and one element per language name.
      xmlDoc.LoadXml( textAsset.text );

      XmlNodeList localizations = xmlDoc.SelectNodes("Localizations/Localization");

      foreach( XmlNode localization in localizations )
      {
         string[] texts = new string[m_languages.Length];
         string key = localization.SelectSingleNode("Key").InnerText;
         for( int i = 0 ; i < m_languages.Length ; ++i )
         {
            string lang = m_languages[i];

            // A missing language node is logged and leaves that language's text empty.
            if( localization.SelectSingleNode( lang ) == null )
            {
               Debug.Log("!!");
               texts[i] = string.Empty;
               continue;
            }

            texts[i] = localization.SelectSingleNode( lang ).InnerText;
         }

         // A repeated key is logged and skipped, so the first entry wins.
         if( m_localizeList.ContainsKey( key ) )
         {
            Debug.Log("LocalizeManager:: LoadLocalization - m_localizeList is containsKey. key: " + key);
            continue;
         }

         m_localizeList.Add( key, texts );

		}
   }
}
