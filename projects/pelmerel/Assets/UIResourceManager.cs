/*
 * Looks up one bitmap per prefix in the project resources for a lowercased service name and
 * returns them in prefix order, so index 0 is the active image and index 1 the inactive one.
 */
using System.Drawing;
using Evdevio.Properties;

namespace Evdevio.Assets
{
    public class UIResourceManager
    {
        private static string[] pictureNamePrefix = new string[]
        {
            "active_", "inactive_"
        };

        public static Bitmap[] GetServicePictureImages(string serviceName)
        {
            Bitmap[] images=
                new Bitmap[pictureNamePrefix.Length];

            for (int i = 0; i < pictureNamePrefix.Length; i++)
            {
                var imageName = pictureNamePrefix[i]+serviceName.ToLower();
                // ResourceManager.GetObject returns null for a missing name, which leaves a null
                // slot in the array instead of failing.
                images[i] = (Bitmap) Resources.ResourceManager.GetObject(imageName);
            }
            return images;
        }

    }
}
