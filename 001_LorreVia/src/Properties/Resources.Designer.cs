namespace LorreVia.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("LorreVia.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The tray icon.
        /// </summary>
        internal static global::System.Drawing.Icon menu_icon
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("menu_icon"); }
        }
    }
}
