/*
 * Runs FactoryInstaller.Install directly, with an InstallContext whose targetDir and dbOption
 * parameters are set by hand, on a new temporary directory that holds a copy of the exe.config
 * found next to the program's assembly. Read pulls the DB connection string and the UseDB flag out
 * of applicationSettings by XPath, so the tests compare that pair before and after each install.
 * They cover each known dbOption, an unknown option, a missing target directory that raises
 * InstallException, and a config without the settings section, which is kept as it was and
 * reported in a message box.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Xml;
using Cal6320WinApp.Installation;
using Xunit;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// The factory installer, as installutil runs it, on a copy of the program's shipped exe.config.
    /// </summary>
    public class FactoryInstallerTests
    {
        /// <summary>
        /// {0} is a setting name. If the node is missing, SelectSingleNode returns null, and
        /// reading InnerText then throws.
        /// </summary>
        const string Settings = "configuration/applicationSettings/Cal6320WinApp.Properties.Settings/setting[@name='{0}']/value";

        static string NewTarget()
        {
            // A Guid in "N" format is 32 hex digits with no hyphens, so every call gets its own
            // directory.
            string dir = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string shipped = Path.Combine(Path.GetDirectoryName(typeof(Cal6320WinApp).Assembly.Location), "Cal6320WinApp.exe.config");
            File.Copy(shipped, Path.Combine(dir, "Cal6320WinApp.exe.config"));
            return dir;
        }

        static void Install(string targetDir, string dbOption)
        {
            var installer = new FactoryInstaller();
            // A context with no log file and no arguments; the parameters the installer reads are
            // filled in below.
            installer.Context = new InstallContext(null, new string[0]);
            installer.Context.Parameters["targetDir"] = targetDir;
            installer.Context.Parameters["dbOption"] = dbOption;
            installer.Install(new Hashtable());
        }

        static string[] Read(string targetDir)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(targetDir, "Cal6320WinApp.exe.config"));
            return new[] { doc.SelectSingleNode(string.Format(Settings, "DB")).InnerText, doc.SelectSingleNode(string.Format(Settings, "UseDB")).InnerText };
        }

        [Fact]
        public void EachDbOptionWritesItsConnectionStringAndUseDB()
        {
            string common = "Data Source=mfg-db.example\\sqlexpress;Initial Catalog={0};Persist Security Info=True;";
            string target = NewTarget();
            // The copied config starts with an empty DB string and UseDB false, the same pair that
            // "none" restores.
            Assert.Equal(new[] { "", "false" }, Read(target));

            Install(target, "development");
            Assert.Equal(new[] { string.Format(common, "dorsaro_mfg_devel_2017_db"), "true" }, Read(target));
            Install(target, "production");
            Assert.Equal(new[] { string.Format(common, "dorsaro_mfg_devel_db"), "true" }, Read(target));
            Install(target, "meterverifierbench");
            Assert.Equal(new[] { string.Format(common, "dorsaro_mfg_bench_db"), "true" }, Read(target));
            Install(target, "none");
            Assert.Equal(new[] { "", "false" }, Read(target));
        }

        [Fact]
        public void AnUnknownOptionKeepsTheSettingsAndAMissingTargetAbortsSetup()
        {
            string target = NewTarget();
            Install(target, "production");
            string[] before = Read(target);

            // An option the installer does not recognize leaves both settings exactly as the
            // previous install wrote them.
            Install(target, "staging");
            Assert.Equal(before, Read(target));

            var e = Assert.Throws<InstallException>(() => Install(Path.Combine(target, "missing"), "production"));
            Assert.StartsWith("A database configuration error aborted setup.", e.Message);

            // a config without the settings section is kept, with a warning
            string config = Path.Combine(target, "Cal6320WinApp.exe.config");
            File.WriteAllText(config, "<configuration><appSettings /></configuration>");
            // The installer reports the missing section in a message box rather than throwing, and
            // the file's text stays byte for byte the same.
            string shown = FormAccess.AnsweringMessageBoxes(() => Install(target, "production"));
            Assert.Contains("Could not set configuration file.", shown);
            Assert.Equal("<configuration><appSettings /></configuration>", File.ReadAllText(config));
        }
    }
}
