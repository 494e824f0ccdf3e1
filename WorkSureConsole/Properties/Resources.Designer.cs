using System.Drawing;
using System.Resources;

namespace WorkSureConsole.Properties
{
    /// <summary>
    /// The console's images, from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager s_resourceManager =
            new ResourceManager("WorkSureConsole.Properties.Resources", typeof(Resources).Assembly);

        private static Bitmap Image(string name)
        {
            return (Bitmap)s_resourceManager.GetObject(name);
        }

        internal static Bitmap Add16x16 { get { return Image("Add16x16"); } }
        internal static Bitmap Close16x16 { get { return Image("Close16x16"); } }
        internal static Bitmap Funds { get { return Image("Funds"); } }
        internal static Bitmap Globe16x16 { get { return Image("Globe16x16"); } }
        internal static Bitmap Go { get { return Image("Go"); } }
        internal static Bitmap Hyperlink { get { return Image("Hyperlink"); } }
        internal static Bitmap Mail { get { return Image("Mail"); } }
        internal static Bitmap Mail16x16 { get { return Image("Mail16x16"); } }
        internal static Bitmap Minus16x16 { get { return Image("Minus16x16"); } }
        internal static Bitmap OK16x16 { get { return Image("OK16x16"); } }
        internal static Bitmap OpenFile { get { return Image("OpenFile"); } }
        internal static Bitmap Paste { get { return Image("Paste"); } }
        internal static Bitmap Save16x16 { get { return Image("Save16x16"); } }
        internal static Bitmap User_Group_Business_Progress { get { return Image("User_Group_Business_Progress"); } }
    }
}
