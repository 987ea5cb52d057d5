//------------------------------------------------------------------------------
// Strongly typed access to Resources.resx: the application name and the menu and button
// images (blank placeholders).
//------------------------------------------------------------------------------

namespace ATW_System.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ATW_System.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string APP_NAME
        {
            get { return ResourceManager.GetString("APP_NAME"); }
        }

        internal static global::System.Drawing.Bitmap img_triangle
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("img_triangle"); }
        }

        internal static global::System.Drawing.Bitmap ng
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ng"); }
        }

        internal static global::System.Drawing.Bitmap ok
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ok"); }
        }

        internal static global::System.Drawing.Bitmap btn_ok
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_ok"); }
        }

        internal static global::System.Drawing.Bitmap btn_cancel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_cancel"); }
        }

        internal static global::System.Drawing.Bitmap btn_advice
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_advice"); }
        }

        internal static global::System.Drawing.Bitmap Mbtn_menu
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Mbtn_menu"); }
        }

        internal static global::System.Drawing.Bitmap ButtonBase
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ButtonBase"); }
        }

        internal static global::System.Drawing.Bitmap btn_wir_rc
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_wir_rc"); }
        }

        internal static global::System.Drawing.Bitmap btn_quotaion
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_quotaion"); }
        }

        internal static global::System.Drawing.Icon Newprj
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Newprj"); }
        }

        internal static global::System.Drawing.Icon Open
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Open"); }
        }

        internal static global::System.Drawing.Icon saveas
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("saveas"); }
        }

        internal static global::System.Drawing.Icon Exit
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Exit"); }
        }

        internal static global::System.Drawing.Icon Pref
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Pref"); }
        }

        internal static global::System.Drawing.Icon About
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("About"); }
        }

        internal static global::System.Drawing.Icon helpICO
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("helpICO"); }
        }

        internal static global::System.Drawing.Icon Report
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Report"); }
        }

        internal static global::System.Drawing.Icon useroption
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("useroption"); }
        }
    }
}
