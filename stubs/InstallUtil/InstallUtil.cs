// Stand-in for the .NET Framework's InstallUtil.exe (a Windows tool): runs the installers of an
// assembly. Mono's installutil gives its installers no context, so they never see the /name=value
// options (and Mono's own option parsing lowercases the values).
// Usage: mono InstallUtil.exe [/name=value ...] assembly.exe
// Each [RunInstaller(true)] Installer in the assembly gets the options (name without its '/') in
// Context.Parameters, then Install and Commit. When one fails, those already run are rolled back,
// the error is printed, and the exit code is 1.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace InstallUtil
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            InstallContext context = new InstallContext(null, new string[0]);
            string path = null;
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if ((arg.StartsWith("/") || arg.StartsWith("-")) && eq > 0)
                    context.Parameters[arg.Substring(1, eq - 1)] = arg.Substring(eq + 1);
                else
                    path = arg;
            }
            if (path == null)
            {
                Console.Error.WriteLine("usage: mono InstallUtil.exe [/name=value ...] assembly.exe");
                return 2;
            }

            List<Installer> done = new List<Installer>();
            Hashtable state = new Hashtable();
            try
            {
                foreach (Type type in Assembly.LoadFrom(path).GetTypes())
                {
                    RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                    if (!typeof(Installer).IsAssignableFrom(type) || run == null || !run.RunInstaller)
                        continue;
                    Installer installer = (Installer)Activator.CreateInstance(type);
                    installer.Context = context;
                    done.Add(installer);
                    Console.WriteLine("Installing " + type.FullName);
                    installer.Install(state);
                }
                foreach (Installer installer in done)
                    installer.Commit(state);
                Console.WriteLine("The install has completed.");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.GetType().FullName + ": " + e.Message);
                foreach (Installer installer in done)
                {
                    try { installer.Rollback(state); }
                    catch (Exception r) { Console.Error.WriteLine("Rollback: " + r.Message); }
                }
                return 1;
            }
        }
    }
}
