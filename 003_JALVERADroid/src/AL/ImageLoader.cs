// PLACEHOLDER: lets the app build until its issue writes the real class. (issue 5)
namespace JALVERA.Droid.AL
{
    public class ImageWrapper
    {
        public ImageWrapper(Android.Widget.ImageView pobjImageView, Android.App.Activity pobjActivity) { }
    }

    public static class ImageLoader
    {
        public static Android.Graphics.Drawables.Drawable DefaultRequestImage(System.Uri pobjUri, ImageWrapper pobjWrapper)
        {
            return null;
        }
    }
}
