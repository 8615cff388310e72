// Stand-in for NGUI's widgets (no package serves NGUI): sizes and content only, nothing is rendered.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
   public enum AspectRatioSource
   {
      Free,
      BasedOnWidth,
      BasedOnHeight
   }

   public AspectRatioSource keepAspectRatio;

   protected int m_width = 100;
   protected int m_height = 100;

   // Under BasedOnWidth the height follows the width at the widget's aspect ratio.
   public int width
   {
      get { return m_width; }
      set
      {
         if( keepAspectRatio == AspectRatioSource.BasedOnWidth )
            m_height = (int)System.Math.Round( (double)value * m_height / m_width );
         m_width = value;
      }
   }

   public int height
   {
      get { return m_height; }
      set { m_height = value; }
   }

   public virtual void MakePixelPerfect ()
   {
   }
}

// The sprite art is missing: every sprite is a blank placeholder of one native size.
public class UISprite : UIWidget
{
   public const int PLACEHOLDER_WIDTH = 32;
   public const int PLACEHOLDER_HEIGHT = 24;

   public string spriteName;

   public override void MakePixelPerfect ()
   {
      m_width = PLACEHOLDER_WIDTH;
      m_height = PLACEHOLDER_HEIGHT;
   }
}

public class UILabel : UIWidget
{
   public string text;
}
