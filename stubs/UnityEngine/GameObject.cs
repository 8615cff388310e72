// Stand-in for Unity's engine (it can't run here): game objects and their components; Engine runs them.
using System.Collections.Generic;

namespace UnityEngine {

   public class GameObject : Object
   {
      private List<Component> m_components = new List<Component>();

      public bool activeSelf { get; private set; }
      public Transform transform { get; private set; }

      public GameObject ( string name )
      {
         this.name = name;
         activeSelf = true;
         transform = AddComponent<Transform>();
      }

      /// <summary>
      /// Unlike Unity, which calls Awake at once when a script is added to an active object, this
      /// stub leaves Awake to the next Engine.Frame.
      /// </summary>
      public T AddComponent<T> () where T : Component, new()
      {
         T component = new T();
         component.gameObject = this;
         m_components.Add( component );
         Engine.Add( component as MonoBehaviour );
         return component;
      }

      public T GetComponent<T> () where T : class
      {
         foreach( Component component in m_components )
         {
            if( component is T )
               return component as T;
         }
         return null;
      }

      public void SetActive ( bool value )
      {
         activeSelf = value;
      }
   }

   public class Component : Object
   {
      public GameObject gameObject { get; internal set; }
      public Transform transform { get { return gameObject.transform; } }

      public T GetComponent<T> () where T : class
      {
         return gameObject.GetComponent<T>();
      }
   }

   public class Transform : Component
   {
      public Vector3 localPosition;
      public Vector3 localScale = new Vector3( 1, 1, 1 );
   }

   public class Behaviour : Component
   {
      public bool enabled = true;
   }

   public class MonoBehaviour : Behaviour
   {
      public void Invoke ( string methodName, float time )
      {
         Engine.Invoke( this, methodName, time );
      }
   }

   // A device stand-in: it keeps its state and makes no sound.
   public class AudioSource : Behaviour
   {
      public float volume = 1.0f;
      public bool isPlaying { get; private set; }

      public void Play ()
      {
         isPlaying = true;
      }

      public void Stop ()
      {
         isPlaying = false;
      }
   }
}
