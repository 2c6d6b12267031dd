// Example: 004's UnitSkin and its embedded skin catalogue (mono UnitSkins.exe MODEL [SFG2]):
// prints the model's skin, then the models the skin's vendor has with the same SFG1, then every vendor.
using System;
using Cal6320WinApp;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 1 || args.Length > 2)
        {
            Console.Error.WriteLine("usage: mono UnitSkins.exe MODEL [SFG2]");
            return 2;
        }
        UnitSkin skin = UnitSkin.GetUnitSkinForModel(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
        if (skin == null)
        {
            Console.WriteLine("no skin for model " + args[0]);
            return 1;
        }
        Console.WriteLine("{0}: vendor {1}, prefix {2}, SFG1 {3}, SFG2 {4}, internal model {5}",
            skin.ModelName, skin.SkinId, skin.ModelNamePrefix, skin.Sfg1, skin.Sfg2, skin.SfgModel);
        Console.Write("vendor {0}'s models with SFG1 {1}:", skin.SkinId, skin.Sfg1);
        UnitSkin.GetValidModelsByVendor(model => { Console.Write(" " + model); return false; }, skin.Sfg1, skin.SkinId);
        Console.WriteLine();
        foreach (SkinVendorInfo vendor in UnitSkin.GetVendorInfo())
            Console.WriteLine("vendor {0}: {1}, prefix {2}, template prefix {3}", vendor.OemId, vendor.VendorName, vendor.Prefix, vendor.TemplatePrefix);
        return 0;
    }
}
