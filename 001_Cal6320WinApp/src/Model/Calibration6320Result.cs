/*
 * Holds one set of calibration values as a plain data record with its own identifier. Each value
 * lives in a private field and is exposed through a public property with no checks, conversion or
 * side effects, so any int or float, including negatives, is stored exactly as given. Init is the
 * only method with logic: it assigns the record a new identifier and is meant to run before the
 * record is handled as distinct from others. Nothing here reads or writes a device or a store;
 * other code fills the properties and consumes them.
 */
using System;

namespace Cal6320WinApp.Model {
    /// <summary>
    /// Satisfies IModelInit through Init. Every other member is an accessor, so a new instance has
    /// every number at zero and the identifier at its default until something sets them.
    /// </summary>
    public class Calibration6320Result : IModelInit {
        /// <summary>
        /// Backing field for the identifier. It keeps its default value until Init or the property
        /// setter assigns one.
        /// </summary>
        private Guid _calibration6320ResultId;
        private int _meterNumber;
        /// <summary>
        /// A lone int beside the lone W_Scale float, unlike the grouped fields that follow.
        /// </summary>
        private int _cfden;
        private float _wScale;
        /// <summary>
        /// From here the int fields come in groups of nine: a 0, 1 and 2 suffix for each of the A,
        /// B and C prefixes. Changing one group's layout usually means changing all nine fields and
        /// their nine properties together.
        /// </summary>
        private int _awg0;
        private int _awg1;
        private int _awg2;
        private int _bwg0;
        private int _bwg1;
        private int _bwg2;
        private int _cwg0;
        private int _cwg1;
        private int _cwg2;
        private int _aapos0;
        private int _aapos1;
        private int _aapos2;
        private int _bapos0;
        private int _bapos1;
        private int _bapos2;
        private int _capos0;
        private int _capos1;
        private int _capos2;
        private int _aphcal0;
        private int _aphcal1;
        private int _aphcal2;
        private int _bphcal0;
        private int _bphcal1;
        private int _bphcal2;
        private int _cphcal0;
        private int _cphcal1;
        private int _cphcal2;
        /// <summary>
        /// The same nine-field layout applies here, while the three fields after it break the
        /// pattern.
        /// </summary>
        private int _avrmsOs0;
        private int _avrmsOs1;
        private int _avrmsOs2;
        private int _bvrmsOs0;
        private int _bvrmsOs1;
        private int _bvrmsOs2;
        private int _cvrmsOs0;
        private int _cvrmsOs1;
        private int _cvrmsOs2;
        /// <summary>
        /// These have one field per A, B and C prefix, with no 0 to 2 suffix.
        /// </summary>
        private int _airmsOs;
        private int _birmsOs;
        private int _cirmsOs;
        /// <summary>
        /// Float fields that follow the int offset fields: nine with suffixes, then three without,
        /// matching AIrmsOS to CIrmsOS.
        /// </summary>
        private float _avrmsScale0;
        private float _avrmsScale1;
        private float _avrmsScale2;
        private float _bvrmsScale0;
        private float _bvrmsScale1;
        private float _bvrmsScale2;
        private float _cvrmsScale0;
        private float _cvrmsScale1;
        private float _cvrmsScale2;
        private float _airmsScale;
        private float _birmsScale;
        private float _cirmsScale;
        /// <summary>
        /// Another nine-field int group in the A, B, C by 0, 1, 2 layout.
        /// </summary>
        private int _avag0;
        private int _avag1;
        private int _avag2;
        private int _bvag0;
        private int _bvag1;
        private int _bvag2;
        private int _cvag0;
        private int _cvag1;
        private int _cvag2;
        /// <summary>
        /// A single float for the whole record, like W_Scale.
        /// </summary>
        private float _vaScale;
        /// <summary>
        /// The last three ints stand alone, with no prefix or suffix.
        /// </summary>
        private int _sagcyc;
        private int _saglvl;
        private int _vpeak;
        /// <summary>
        /// Init overwrites any identifier already present. Calling it on a record that was loaded
        /// or copied gives that record a new identity, so it belongs only on records being created.
        /// </summary>
        public void Init() {
            // Data.GenerateComb supplies the value, and its format is decided there.
            Calibration6320ResultId = Data.GenerateComb();
        }
        /// <summary>
        /// Property names use forms such as AWG_0 and CFDEN, which differ from the field names. Any
        /// code that maps columns or keys by name sees these property names.
        /// </summary>
        public Guid Calibration6320ResultId { get => _calibration6320ResultId; set => _calibration6320ResultId = value; }
        public int MeterNumber { get => _meterNumber; set => _meterNumber = value; }
        public int CFDEN { get => _cfden; set => _cfden = value; }
        /// <summary>
        /// This is a float, while its neighbours are ints, so it can hold fractional values.
        /// </summary>
        public float W_Scale { get => _wScale; set => _wScale = value; }
        public int AWG_0 { get => _awg0; set => _awg0 = value; }
        public int AWG_1 { get => _awg1; set => _awg1 = value; }
        public int AWG_2 { get => _awg2; set => _awg2 = value; }
        public int BWG_0 { get => _bwg0; set => _bwg0 = value; }
        public int BWG_1 { get => _bwg1; set => _bwg1 = value; }
        public int BWG_2 { get => _bwg2; set => _bwg2 = value; }
        public int CWG_0 { get => _cwg0; set => _cwg0 = value; }
        public int CWG_1 { get => _cwg1; set => _cwg1 = value; }
        public int CWG_2 { get => _cwg2; set => _cwg2 = value; }
        public int AAPOS_0 { get => _aapos0; set => _aapos0 = value; }
        public int AAPOS_1 { get => _aapos1; set => _aapos1 = value; }
        public int AAPOS_2 { get => _aapos2; set => _aapos2 = value; }
        public int BAPOS_0 { get => _bapos0; set => _bapos0 = value; }
        public int BAPOS_1 { get => _bapos1; set => _bapos1 = value; }
        public int BAPOS_2 { get => _bapos2; set => _bapos2 = value; }
        public int CAPOS_0 { get => _capos0; set => _capos0 = value; }
        public int CAPOS_1 { get => _capos1; set => _capos1 = value; }
        public int CAPOS_2 { get => _capos2; set => _capos2 = value; }
        public int APHCAL_0 { get => _aphcal0; set => _aphcal0 = value; }
        public int APHCAL_1 { get => _aphcal1; set => _aphcal1 = value; }
        public int APHCAL_2 { get => _aphcal2; set => _aphcal2 = value; }
        public int BPHCAL_0 { get => _bphcal0; set => _bphcal0 = value; }
        public int BPHCAL_1 { get => _bphcal1; set => _bphcal1 = value; }
        public int BPHCAL_2 { get => _bphcal2; set => _bphcal2 = value; }
        public int CPHCAL_0 { get => _cphcal0; set => _cphcal0 = value; }
        public int CPHCAL_1 { get => _cphcal1; set => _cphcal1 = value; }
        public int CPHCAL_2 { get => _cphcal2; set => _cphcal2 = value; }
        public int AVrmsOS_0 { get => _avrmsOs0; set => _avrmsOs0 = value; }
        public int AVrmsOS_1 { get => _avrmsOs1; set => _avrmsOs1 = value; }
        public int AVrmsOS_2 { get => _avrmsOs2; set => _avrmsOs2 = value; }
        public int BVrmsOS_0 { get => _bvrmsOs0; set => _bvrmsOs0 = value; }
        public int BVrmsOS_1 { get => _bvrmsOs1; set => _bvrmsOs1 = value; }
        public int BVrmsOS_2 { get => _bvrmsOs2; set => _bvrmsOs2 = value; }
        public int CVrmsOS_0 { get => _cvrmsOs0; set => _cvrmsOs0 = value; }
        public int CVrmsOS_1 { get => _cvrmsOs1; set => _cvrmsOs1 = value; }
        public int CVrmsOS_2 { get => _cvrmsOs2; set => _cvrmsOs2 = value; }
        /// <summary>
        /// These single-value properties sit between the suffixed groups. A loop over suffixes 0 to
        /// 2 would not find them.
        /// </summary>
        public int AIrmsOS { get => _airmsOs; set => _airmsOs = value; }
        public int BIrmsOS { get => _birmsOs; set => _birmsOs = value; }
        public int CIrmsOS { get => _cirmsOs; set => _cirmsOs = value; }
        public float AVrmsScale_0 { get => _avrmsScale0; set => _avrmsScale0 = value; }
        public float AVrmsScale_1 { get => _avrmsScale1; set => _avrmsScale1 = value; }
        public float AVrmsScale_2 { get => _avrmsScale2; set => _avrmsScale2 = value; }
        public float BVrmsScale_0 { get => _bvrmsScale0; set => _bvrmsScale0 = value; }
        public float BVrmsScale_1 { get => _bvrmsScale1; set => _bvrmsScale1 = value; }
        public float BVrmsScale_2 { get => _bvrmsScale2; set => _bvrmsScale2 = value; }
        public float CVrmsScale_0 { get => _cvrmsScale0; set => _cvrmsScale0 = value; }
        public float CVrmsScale_1 { get => _cvrmsScale1; set => _cvrmsScale1 = value; }
        public float CVrmsScale_2 { get => _cvrmsScale2; set => _cvrmsScale2 = value; }
        public float AIrmsScale { get => _airmsScale; set => _airmsScale = value; }
        public float BIrmsScale { get => _birmsScale; set => _birmsScale = value; }
        public float CIrmsScale { get => _cirmsScale; set => _cirmsScale = value; }
        public int AVAG_0 { get => _avag0; set => _avag0 = value; }
        public int AVAG_1 { get => _avag1; set => _avag1 = value; }
        public int AVAG_2 { get => _avag2; set => _avag2 = value; }
        public int BVAG_0 { get => _bvag0; set => _bvag0 = value; }
        public int BVAG_1 { get => _bvag1; set => _bvag1 = value; }
        public int BVAG_2 { get => _bvag2; set => _bvag2 = value; }
        public int CVAG_0 { get => _cvag0; set => _cvag0 = value; }
        public int CVAG_1 { get => _cvag1; set => _cvag1 = value; }
        public int CVAG_2 { get => _cvag2; set => _cvag2 = value; }
        /// <summary>
        /// This is the only float among the closing properties; the three after it are ints.
        /// </summary>
        public float VA_Scale { get => _vaScale; set => _vaScale = value; }
        public int SAGCYC { get => _sagcyc; set => _sagcyc = value; }
        public int SAGLVL { get => _saglvl; set => _saglvl = value; }
        public int VPEAK { get => _vpeak; set => _vpeak = value; }
    }
}
