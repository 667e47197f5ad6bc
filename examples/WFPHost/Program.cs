using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.ZipName;

namespace WFPHost
{
    /// <summary>
    /// WFPHost GROUPCODE MINECODE USERLOGINID [MAPFILE]: opens the main window with the plug-in's toolbar and panels.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: WFPHost GROUPCODE MINECODE USERLOGINID [MAPFILE]");
                Environment.Exit(2);
            }
            ZipClassName.MineCode = args[1];
            IMap map = args.Length > 3 ? MapClass.LoadFromFile(args[3]) : new MapClass();
            //the MSRP platform runs under the Chinese culture
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args[0], args[1], args[2], map));
        }
    }
}
