// Stand-in for the DevExpress control library, namespace DevExpress.XtraPrinting, written for
// this project: the dashboard only places a PrintingSystem component on its form.
using System.ComponentModel;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : Component, ISupportInitialize
    {
        public PrintingSystem()
        {
        }

        public PrintingSystem(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
