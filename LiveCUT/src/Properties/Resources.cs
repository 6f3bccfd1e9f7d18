/*
 * Gives the splash image as a Bitmap, looked up by the name Splash in this assembly's
 * LiveCUT.Properties.Resources resource set.
 */
using System.Drawing;
using System.Resources;

namespace LiveCUT.Properties
{
    /// <summary>
    /// Доступ к ресурсам Resources.resx (изображение заставки).
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("LiveCUT.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap Splash => (Bitmap)ResourceManager.GetObject("Splash");
    }
}
