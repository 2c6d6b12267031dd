namespace Cal6320WinApp.Installation {
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Configuration.Install;
  using System.Windows.Forms;
  using System.Xml;
  using System.IO;

  /// <summary>
  /// Installer for factory PC - this installs the config file for that PC with the correct database string.
  /// </summary>
  [RunInstaller(true)]
  public class FactoryInstaller : Installer {

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;

    public FactoryInstaller() {

      // This call is required by the Designer.
      InitializeComponent();

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    // NOTE: The following procedure is required by the Designer
    // It can be modified using the Designer.  
    // Do not modify it using the code editor.
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }

    protected void DisplayNonFatalIntallWarning() {

      MessageBox.Show("Could not set configuration file. Please set the database configuration manually",
          "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    public override void Install(IDictionary stateSaver) {

      // let the system install the base installer first. 
      base.Install(stateSaver);

      // Any exception in this block, including a failed load or save, becomes an InstallException
      // and aborts setup. The warning paths above only return.
      try {

        string targetDir = this.Context.Parameters["targetDir"];
        string targetDatabase = this.Context.Parameters["dbOption"];

        // Both installer parameters must be present. If either is missing, setup only warns and
        // keeps the shipped config as it is.
        if (string.IsNullOrEmpty(targetDir) || string.IsNullOrEmpty(targetDatabase)) {

          DisplayNonFatalIntallWarning();
          return;
        }

        // The config that ships next to the exe is read, then deleted and rewritten in place under
        // the same name once its settings are set.
        string fname = Path.Combine(targetDir, "Cal6320WinApp.exe.config");

        // load the config file. 
        XmlDocument doc = new XmlDocument();
        // Load happens before the delete, so the whole document is in memory when the file on disk
        // goes away.
        doc.Load(fname);

        // Both XPaths look under the Cal6320WinApp.Properties.Settings section. If that section
        // carries a different name, both nodes come back null, the file is kept and only the
        // warning is shown.
        XmlNode dbNode  = doc.SelectSingleNode("configuration/applicationSettings/Cal6320WinApp.Properties.Settings/setting[@name='DB']/value");
        XmlNode useNode = doc.SelectSingleNode("configuration/applicationSettings/Cal6320WinApp.Properties.Settings/setting[@name='UseDB']/value");

        String prefix = "Data Source=mfg-db.example\\sqlexpress;Initial Catalog=";
        String suffix = ";Persist Security Info=True;";
        // Each database option is built by swapping the catalog name inside this template, so the
        // placeholder text here must match the Replace calls below.
        String common = prefix + "dorsaro_mfg_devel_2017_db" + suffix;
          
        if (dbNode != null && useNode != null) {

          // An unrecognised dbOption matches no case. The file is then saved back with its values
          // unchanged.
          switch (targetDatabase) {
            case "development":
              dbNode.InnerText = common.Replace("dorsaro_mfg_devel_2017_db", "dorsaro_mfg_devel_2017_db");
              useNode.InnerText = "true";
              break;
            case "production":
              dbNode.InnerText = common.Replace("dorsaro_mfg_devel_2017_db", "dorsaro_mfg_devel_db");
              useNode.InnerText = "true";
              break;
                  case "meterverifierbench":
                      dbNode.InnerText = common.Replace("dorsaro_mfg_devel_2017_db", "dorsaro_mfg_bench_db");
                      useNode.InnerText = "true";
                      break;
            // With "none", the DB value is emptied and UseDB is set to "false".
            case "none":
              dbNode.InnerText = string.Empty;
              useNode.InnerText = "false";
              break;
          }

          // delete the file as it has the wrong namespace!
          File.Delete(fname);

          // save out the file. 
          doc.Save(fname);

        }
        else {
          // If the settings nodes are missing, the file is left as it was.
          DisplayNonFatalIntallWarning();
        }

      }
      catch (Exception ex) {

        // abort the installation as it will not work. 
        throw new InstallException("A database configuration error aborted setup.\r\n" + ex.Message);

      }



    }

  }
}
