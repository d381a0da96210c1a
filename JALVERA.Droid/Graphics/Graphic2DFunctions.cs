/*
 * Enums for drawing text: combinable font options, how lines are broken, and how text is aligned.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.App;
using Android.Text;
using Android.Text.Style;
using Android.Graphics.Drawables;
using JALVERA.Droid.AL;
using JALVERA.Droid.Helpers;

namespace JALVERA.Droid.Graphics
{
    /// <summary>
    /// Marked as flags so values combine bitwise; with only Bold besides None, Bold is the sole
    /// combination.
    /// </summary>
    [FlagsAttribute]
    public enum FontOptions
    {
        None = 0,
        Bold = 1,
    }

    public enum LineBreakMode
    {
        None = 0,
        Clip = 1,
        WordWrap = 2
    }

    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Justified = 3
    }
}
