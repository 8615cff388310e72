using UnityEngine;

public class CharacterBase : MonoBehaviour {

   protected UISprite m_charSprite;
   protected CharacterAnimation m_charCA;
   protected string m_charImgPath;

   protected virtual void Awake ()
   {
      m_charSprite = GetComponent<UISprite>();
      m_charCA = GetComponent<CharacterAnimation>();
   }

   /// <summary>
   /// Asks the animation for its hard-work pace for this frame.
   /// </summary>
   public void ShowHardWorkAni ()
   {
      m_charCA.ShowHardWorkAni();
   }
}
