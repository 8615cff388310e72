using System.Collections.Generic;

/// <summary>
/// Holds the open popups.
/// </summary>
public class PopupManager : Singleton<PopupManager> {

   private List<CommonPopup> m_popupList = new List<CommonPopup>();

   public void AddPopup ( CommonPopup popup )
   {
      m_popupList.Add( popup );
   }

   /// <summary>
   /// Closes each open popup and forgets them.
   /// </summary>
   public void Clear ()
   {
      foreach( CommonPopup popup in m_popupList )
      {
         popup.gameObject.SetActive( false );
      }

      m_popupList.Clear();
   }
}
