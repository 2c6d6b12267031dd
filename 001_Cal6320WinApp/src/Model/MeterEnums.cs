/*
 * Declares the meter model enumerations for probe, meter and unit type, two interfaces for audit
 * data and initialisation, and a name-pair struct. The struct is repeated with the same fields in
 * the MS and Postgresql database namespaces.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using Cal6320WinApp;

namespace Cal6320WinApp.Model
{
    public enum ProbeType {
        Unknown,
        Main,
        Branch,
        Pulse
    }

    public enum MeterType {
        Single,
        Two,
        Three
    }

	/// <summary>
	/// Unit Types
	/// </summary>
	public enum UnitType {
		/// <summary>
		/// Unknown is -1 and Unit_6220 is 0, so later members count up from 0 in declared order.
		/// </summary>
		Unknown = -1,
		Unit_6220 = 0,
		Unit_6320,
        Unit_6420,
        Unit_3350,
        Unit_6212,
        Unit_6312,
        Unit_6412,
        Unit_6203,
        Unit_6303,
        Unit_6403,
        Unit_4124,//4.1x24V120
        Unit_4106,//4.1x6V120
        Unit_4112,//4.1x12V120
        Unit_4118,//4.1x18V120
        Unit_4312, //4.3x12
        Unit_4318,//4.3x18
        Unit_4212,//4.2x12
        Unit_4218,//4.2x18
           Unit_4412,//4.4x12
        Unit_4418//4.4x18
    }

	/// <summary>
	/// Implementers expose who last changed the object and when, along with its display name,
	/// object name, entity type and Guid.
	/// </summary>
	public interface IAuditable {
		string ChangedBy { get; set; }
		DateTime LastChanged { get; set; }
		string GetDisplayableName();
		string GetObjectName();
		Type GetEntityType();
		Guid GetObjectId();
	}

	public interface IModelInit {
		void Init();
	}
}
#region   XML Export/Import Declarations

namespace Cal6320WinApp.Model.DB.MS
{
    public struct NameMap
    {
        public string Name;
        public string OtherName;
    }
}
#endregion

#region   XML Export/Import Declarations

namespace Cal6320WinApp.Model.DB.Postgresql
{
    public struct NameMap
    {
        public string Name;
        public string OtherName;
    }
}
#endregion
