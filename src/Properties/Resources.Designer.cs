namespace GarleRel.Properties
{
    /// <summary>
    /// The images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("GarleRel.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Play
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Play"); }
        }

        internal static System.Drawing.Bitmap Stop
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Stop"); }
        }
    }
}
