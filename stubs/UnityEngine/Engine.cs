// Stand-in for the engine's own part, not Unity's API: the frame loop that a Unity player runs.
// It calls Awake, Start, Update and due Invokes by name, as Unity does, private and inherited ones too.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

   public static class Engine
   {
      private static List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
      private static HashSet<MonoBehaviour> s_woken = new HashSet<MonoBehaviour>();
      private static HashSet<MonoBehaviour> s_started = new HashSet<MonoBehaviour>();
      private static List<KeyValuePair<float, Action>> s_invokes = new List<KeyValuePair<float, Action>>();
      private static float s_time;

      internal static void Add ( MonoBehaviour behaviour )
      {
         if( behaviour != null )
            s_behaviours.Add( behaviour );
      }

      internal static void Invoke ( MonoBehaviour behaviour, string methodName, float time )
      {
         s_invokes.Add( new KeyValuePair<float, Action>( s_time + time, () => Call( behaviour, methodName ) ) );
      }

      // One frame: Awake on each behaviour not yet woken whose object is active, Start before the first
      // Update of each enabled one, Update on each enabled one, then every Invoke whose time has come.
      public static void Frame ( float deltaTime )
      {
         Time.deltaTime = deltaTime;
         s_time += deltaTime;

         foreach( MonoBehaviour behaviour in s_behaviours.ToArray() )
         {
            if( behaviour.gameObject.activeSelf && s_woken.Add( behaviour ) )
               Call( behaviour, "Awake" );
         }

         foreach( MonoBehaviour behaviour in s_behaviours.ToArray() )
         {
            if( behaviour.gameObject.activeSelf && behaviour.enabled && s_woken.Contains( behaviour ) && s_started.Add( behaviour ) )
               Call( behaviour, "Start" );
         }

         foreach( MonoBehaviour behaviour in s_behaviours.ToArray() )
         {
            if( behaviour.gameObject.activeSelf && behaviour.enabled && s_started.Contains( behaviour ) )
               Call( behaviour, "Update" );
         }

         List<KeyValuePair<float, Action>> due = s_invokes.FindAll( invoke => invoke.Key <= s_time );
         s_invokes.RemoveAll( invoke => invoke.Key <= s_time );
         foreach( KeyValuePair<float, Action> invoke in due )
            invoke.Value();
      }

      // Forgets every object, pending Invoke and loaded scene.
      public static void Clear ()
      {
         s_behaviours.Clear();
         s_woken.Clear();
         s_started.Clear();
         s_invokes.Clear();
         s_time = 0;
         Application.loadedLevel = 0;
      }

      private static void Call ( MonoBehaviour behaviour, string methodName )
      {
         for( Type type = behaviour.GetType(); type != null; type = type.BaseType )
         {
            MethodInfo method = type.GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null );
            if( method != null )
            {
               method.Invoke( behaviour, BindingFlags.DoNotWrapExceptions, null, null, null );
               return;
            }
         }
      }
   }
}
