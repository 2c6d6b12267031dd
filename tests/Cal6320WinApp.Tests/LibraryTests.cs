/*
 * Exercises libraries that no screen opens, without any form. GPIBDevice is opened, set up and
 * closed while Device.Written records each command it sends, and the test compares that record
 * with an expected sequence. The skin catalogue is queried by model name and by vendor numbers.
 * The Var classes of the application and of UnitDiscovery are checked with the same inputs. Tests
 * that read Device.Written first clear it under its lock, because the record is static and
 * outlives each test.
 */
extern alias Unit004;
using System.Linq;
using MeldaVo;
using NationalInstruments.NI4882;
using Xunit;
using Skin004 = Unit004::Cal6320WinApp.UnitSkin;
using AppVar = global::Cal6320WinApp.Utility.Var;
using UnitVar = UnitDiscovery.Utility.Var;

namespace Cal6320WinApp.Tests
{
    /// <summary>
    /// The libraries no screen opens: 007's GPIBDevice on 005's GPIB, and 004's skin catalogue.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void GpibDeviceSetupSendsTheRangesAndAmplitudesInOrder()
        {
            // Clearing first matters because Assert.Equal compares the whole sequence, so commands
            // left by an earlier test would fail it.
            lock (Device.Written)
                Device.Written.Clear();
            var device = new GPIBDevice(0, 4, 0);
            Assert.True(device.Open());

            Assert.True(device.Setup(20f, 3f));
            device.Close();

            // Each recorded line is the command prefixed by "0:4:0 ", which is the three
            // constructor arguments joined by colons; the range lines are the ones expected for
            // amplitudes 20 and 3.
            Assert.Equal(new[] {
                "OUTP:STAT OFF", "*RST", "UNIT:MHAR:VOLT ABS",
                "SOUR:PHAS1:VOLT:RANG 2.33,33", "SOUR:PHAS1:VOLT:MHAR:HARM1 20,0", "SOUR:PHAS1:VOLT:STAT ON",
                "UNIT:MHAR:CURR ABS",
                "SOUR:PHAS1:CURR:RANG 0.5,5", "SOUR:PHAS1:CURR:MHAR:HARM1 3,0", "SOUR:PHAS1:CURR:STAT ON",
                "SOUR:FREQ 60", "OUTP:STAT ON" }.Select(c => "0:4:0 " + c), Device.Written);
        }

        [Fact]
        public void GpibDeviceSetupSendsDecimalPointsUnderACommaCulture()
        {
            // Under de-DE, 20.5 formatted with the current culture would read "20,5" and merge
            // with the command's own comma separator, so these assertions pass only if the
            // amplitudes are written with a decimal point.
            FormAccess.UnderCommaCulture(() =>
            {
                lock (Device.Written)
                    Device.Written.Clear();
                var device = new GPIBDevice(0, 4, 0);
                Assert.True(device.Open());
                Assert.True(device.Setup(20.5f, 2.5f));
                device.Close();

                Assert.Contains("0:4:0 SOUR:PHAS1:VOLT:MHAR:HARM1 20.5,0", Device.Written);
                Assert.Contains("0:4:0 SOUR:PHAS1:CURR:MHAR:HARM1 2.5,0", Device.Written);
            });
        }

        [Fact]
        public void SkinCatalogueGivesAModelsSkinAndItsVendorsModels()
        {
            Skin004 skin = Skin004.GetUnitSkinForModel("6312-230V");
            Assert.Equal(new object[] { 6, 0, 0, "POWERHAWK", "PH6312_V230" },
                new object[] { skin.Sfg1, skin.Sfg2, skin.SkinId, skin.ModelNamePrefix, skin.SfgModel.ToString() });

            var models = new System.Collections.Generic.List<string>();
            Skin004.GetValidModelsByVendor(m => { models.Add(m); return false; }, 6, 0);
            Assert.Equal(new[] { "6312-230V", "6312-240V" }, models);

            Assert.Null(Skin004.GetUnitSkinForModel("9999-120V"));
        }

        [Fact]
        public void VarsMaxAndMinSkipAFailingFirstItemAndNvalParsesWithAProviderOrATimeSpanFormat()
        {
            int[] values = { 0, -3, 5, -7, 2 };
            // The first value, 0, fails both predicates. If it seeded the result, Max would give 0
            // instead of -3 (the larger of -3 and -7), and Min would give 0 instead of 2 (the
            // smaller of 5 and 2).
            Assert.Equal(new[] { -3, 2 }, new[] { AppVar.Max(values, v => v, v => v < 0), AppVar.Min(values, v => v, v => v > 0) });
            Assert.Equal(new[] { -3, 2 }, new[] { UnitVar.Max(values, v => v, v => v < 0), UnitVar.Min(values, v => v, v => v > 0) });

            var invariant = System.Globalization.CultureInfo.InvariantCulture;
            Assert.Equal(new[] { 42, 42 }, new[] { AppVar.Nval("42", -1, null, invariant), UnitVar.Nval("42", -1, null, invariant) });
            var ninety = System.TimeSpan.FromMinutes(90);
            Assert.Equal(new[] { ninety, ninety }, new[] { AppVar.Nval("01:30:00", System.TimeSpan.Zero, "hh\\:mm\\:ss"), UnitVar.Nval("01:30:00", System.TimeSpan.Zero, "hh\\:mm\\:ss") });
        }
    }
}
