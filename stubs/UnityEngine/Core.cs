// Stand-in for Unity's engine (it can't run here): the small value and utility types that the scripts call.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine {

   public struct Vector3
   {
      public float x;
      public float y;
      public float z;

      public Vector3 ( float x, float y, float z )
      {
         this.x = x;
         this.y = y;
         this.z = z;
      }

      public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }

      public override string ToString ()
      {
         return string.Format( CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z );
      }
   }

   public static class Debug
   {
      public static void Log ( object message )
      {
         Console.WriteLine( message );
      }
   }

   public static class Random
   {
      private static System.Random s_random = new System.Random();

      // Excludes max, as Unity's int overload does.
      public static int Range ( int min, int max )
      {
         return s_random.Next( min, max );
      }

      // Includes max, as Unity's float overload does.
      public static float Range ( float min, float max )
      {
         return min + (float)( s_random.Next( int.MaxValue ) / (double)( int.MaxValue - 1 ) ) * ( max - min );
      }
   }

   public static class Time
   {
      public static float deltaTime { get; internal set; }
   }

   public class Object
   {
      public string name;
   }

   public class TextAsset : Object
   {
      public string text { get; private set; }

      public TextAsset ( string text )
      {
         this.text = text;
      }
   }

   public static class Resources
   {
      // Reads Resources/<path>.xml (or .txt) under the program's base folder.
      public static T Load<T> ( string path ) where T : Object
      {
         foreach( string extension in new string[] { ".xml", ".txt" } )
         {
            string file = Path.Combine( AppContext.BaseDirectory, "Resources", path + extension );
            if( File.Exists( file ) )
               return new TextAsset( File.ReadAllText( file ) ) as T;
         }
         return null;
      }

      public static void UnloadUnusedAssets ()
      {
      }
   }
}
