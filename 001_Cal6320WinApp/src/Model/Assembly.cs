/*
 * Holds one assembly record keyed by a Guid: its type, its unit serial, part, revision and serial
 * numbers, and who changed it and when. Init gives a new instance a comb Guid and fills the four
 * number fields with the text "Not specified", leaving AssemblyType null for the caller to set.
 * The IAuditable members report fixed display and object names, the Assembly type, and the Guid
 * key as the record's identity.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Cal6320WinApp.Model
{
    public class Assembly : IModelInit, IAuditable
    {
        /// <summary>
        /// Identity Key
        /// </summary>
        private Guid _assemblyId;
        public Guid AssemblyId { get { return _assemblyId; } set { _assemblyId = value; } }
        private string _assemblyType;
        public string AssemblyType { get { return _assemblyType; } set { _assemblyType = value; } }
        private string _unitSerialNumber;
        public string UnitSerialNumber { get { return _unitSerialNumber; } set { _unitSerialNumber = value; } }
        private string _partNumber;
        public string PartNumber { get { return _partNumber; } set { _partNumber = value; } }
        private string _revisionNumber;
        public string RevisionNumber { get { return _revisionNumber; } set { _revisionNumber = value; } }
        private string _serialNumber;
        public string SerialNumber { get { return _serialNumber; } set { _serialNumber = value; } }

        /// <summary>
        /// AssemblyType is left unset here; UnitManufacturing.Init assigns it on each Assembly it
        /// creates.
        /// </summary>
        public void Init()
        {
            AssemblyId = Data.GenerateComb();
            UnitSerialNumber = "Not specified";
            PartNumber = "Not specified";
            RevisionNumber = "Not specified";
            SerialNumber = "Not specified";
        }
        #region IAuditable Member

        private string _changedBy;
        private DateTime _lastChanged;
        public string ChangedBy { get { return _changedBy; } set { _changedBy = value; } }
        public DateTime LastChanged { get { return _lastChanged; } set { _lastChanged = value; } }
        public string GetDisplayableName()
        {
            return "assembly";
        }
        public string GetObjectName()
        {
            return "Assembly";
        }
        public Type GetEntityType()
        {
            return typeof(Assembly);
        }

        /// <summary>
        /// Returns the same Guid as AssemblyId, so audit entries refer to the stored key.
        /// </summary>
        public Guid GetObjectId()
        {
            return AssemblyId;
        }
        #endregion
    }
}
