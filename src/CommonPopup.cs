/// <summary>
/// Base of the popups; an open popup adds itself to PopupManager when it wakes.
/// </summary>
public class CommonPopup : UIBase {

   protected virtual void Awake ()
   {
      PopupManager.instance.AddPopup( this );
   }
}
