// Stand-in for the DevExpress control library, namespace DevExpress.Utils (shared enums and the
// caption appearance), written for this project.
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>Where a layout item's caption sits; the stand-in always puts it on top.</summary>
    public enum Locations
    {
        Default,
        Top
    }

    /// <summary>Styling of a caption; kept and ignored.</summary>
    public class AppearanceObject
    {
        private readonly AppearanceOptions m_options = new AppearanceOptions();

        public Font Font { get; set; }

        public AppearanceOptions Options
        {
            get { return m_options; }
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }
}
