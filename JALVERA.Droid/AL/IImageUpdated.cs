/*
 * Declares a callback through which an implementer is handed the Uri of an image that was updated.
 */
using System;
using System.IO;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using JALVERA.Droid.AL;

using File = Java.IO.File;

namespace JALVERA.Droid.AL
{
    public interface IImageUpdated
    {
        void UpdatedImage(Uri uri);
    }
}
