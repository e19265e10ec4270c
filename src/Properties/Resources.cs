/*
 * Serves the button images by reading PNG streams embedded in the assembly.
 */
using System.Drawing;

namespace InvoiceOnline.Properties
{
    /// <summary>
    /// Button background images, embedded beside this file (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Blue
        {
            get { return Load("Blue"); }
        }

        internal static Bitmap Orange
        {
            get { return Load("Orange"); }
        }

        private static Bitmap Load(string name)
        {
            // Each access builds a new Bitmap from a stream such as
            // "InvoiceOnline.Properties.Blue.png"; if that resource name is missing, the
            // constructor throws.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("InvoiceOnline.Properties." + name + ".png"));
        }
    }
}
