public static class UISpriteExtension {

   /// <summary>
   /// The pixel art is drawn at a fifth of its shown size: the native size, five times over.
   /// </summary>
   public static void MakePixelPerfect_x5 ( this UISprite sprite )
   {
      sprite.MakePixelPerfect();
      sprite.width = sprite.width * 5;
      sprite.height = sprite.height * 5;
   }
}
