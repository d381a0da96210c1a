using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace JALVERA.Droid.AL
{
    /// <summary>
    /// Sets the image of a list row when ImageLoader has it, but only while the view still asks for
    /// that image (its Tag holds the URI the row requested).
    /// </summary>
    public class ImageWrapper : IImageUpdated
    {
        private ImageView myImageView;
        private Activity myActivity;

        public ImageWrapper(ImageView pobjImageView, Activity pobjActivity)
        {
            myImageView = pobjImageView;
            myActivity = pobjActivity;
        }

        public void UpdatedImage(Uri uri)
        {
            myActivity.RunOnUiThread(() =>
            {
                if (myImageView.Tag != null && myImageView.Tag.ToString() == uri.ToString())
                {
                    myImageView.SetImageDrawable(ImageLoader.DefaultRequestImage(uri, this));
                }
            });
        }
    }

    /// <summary>
    /// Loads the images of the lists from the files the managers saved (file URIs). A loaded image
    /// is returned at once; otherwise the file is read off the UI thread and the caller is told
    /// through IImageUpdated when it is there. A file that is missing or no image tells nobody.
    /// </summary>
    public static class ImageLoader
    {
        private static Dictionary<string, Drawable> myImages = new Dictionary<string, Drawable>();

        public static Drawable DefaultRequestImage(Uri pobjUri, IImageUpdated pobjNotify)
        {
            // The key carries the file's time, so an image the next update rewrites is read again.
            string lsKey = pobjUri + "|" + File.GetLastWriteTimeUtc(pobjUri.LocalPath).Ticks;
            lock (myImages)
            {
                if (myImages.ContainsKey(lsKey))
                {
                    return myImages[lsKey];
                }
            }
            // The operation keeps the UI thread's context: the notice is posted back to it.
            AsyncOperation myOperation = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(state =>
            {
                Bitmap myBitmap = BitmapFactory.DecodeFile(pobjUri.LocalPath);
                if (myBitmap != null)
                {
                    lock (myImages)
                    {
                        myImages[lsKey] = new BitmapDrawable(null, myBitmap);
                    }
                }
                myOperation.PostOperationCompleted(done =>
                {
                    if (myBitmap != null)
                    {
                        pobjNotify.UpdatedImage(pobjUri);
                    }
                }, null);
            });
            return null;
        }
    }
}
