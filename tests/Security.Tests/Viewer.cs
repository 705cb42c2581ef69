using System.Windows.Forms;
using AxEvvaVan;
using Intel.Security.Erm.Client.ErmPDFViewer;

namespace Security.Tests
{
    /// <summary>Opens the viewer's main window and reads its parts.</summary>
    internal static class Viewer
    {
        public const string Product = "ERM PDF Viewer";

        /// <summary>The main window, shown, with the file opened as on start; a null helper makes the viewer's own.</summary>
        public static FormMain Show(string file, ERMHelper helper)
        {
            var form = new FormMain(file, helper);
            form.Show();
            return form;
        }

        public static AxEvviriaReaderSDK Control(FormMain form)
        {
            return Ui.Field<AxEvviriaReaderSDK>(form, "axEvviriaReaderSDK1");
        }

        public static T Item<T>(FormMain form, string name)
        {
            return Ui.Field<T>(form, name);
        }
    }
}
