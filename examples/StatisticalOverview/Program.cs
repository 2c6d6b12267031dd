// Example: opens Cal6320WinApp's Statistical Overview dialog on the manufacturing database
// (001_Cal6320WinApp/db-setup.sh starts it; rows.sql beside this file adds sample rows).
using System;
using System.Windows.Forms;
using Cal6320WinApp;

public static class Program
{
    [STAThread]
    public static void Main()
    {
        Application.Run(new StatisticalOverviewDlgBox());
    }
}
