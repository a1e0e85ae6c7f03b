namespace MailMigrationWizard.Properties
{
    /// <summary>
    /// The program's images, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("MailMigrationWizard.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Step_PST1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Step_PST1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Step_PST3
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Step_PST3", resourceCulture); }
        }

        internal static System.Drawing.Bitmap panelBack
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("panelBack", resourceCulture); }
        }

        internal static System.Drawing.Bitmap m_exit
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("m_exit", resourceCulture); }
        }

        internal static System.Drawing.Bitmap About
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("About", resourceCulture); }
        }

        internal static System.Drawing.Bitmap buy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("buy", resourceCulture); }
        }

        internal static System.Drawing.Bitmap alert32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alert32", resourceCulture); }
        }

        internal static System.Drawing.Bitmap m_home
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("m_home", resourceCulture); }
        }

        internal static System.Drawing.Bitmap back
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("back", resourceCulture); }
        }

        internal static System.Drawing.Bitmap back3
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("back3", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sectionheader
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sectionheader", resourceCulture); }
        }
    }
}
