/*
 * Groups the four assemblies that make up one manufactured unit (mechanical, main, daughter and
 * adapter card) under a single Guid key, with audit fields. Init gives the unit a comb Guid and
 * creates one Assembly per slot through Data.InitNew. It stamps each with its AssemblyType text so
 * the four otherwise alike records can be told apart. The navigation properties are virtual and
 * each holds a single Assembly. GetObjectName returns the runtime type name, so a subclass would
 * report its own name rather than "UnitManufacturing".
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Cal6320WinApp.Model
{
    public class UnitManufacturing : IModelInit, IAuditable
    {
        /// <summary>
        /// Identity Key
        /// </summary>
        private Guid _unitManufacturingId;
        public Guid UnitManufacturingId { get { return _unitManufacturingId; } set { _unitManufacturingId = value; } }
        /// <summary>
        /// Bi directional relationship to mechanical assemblies
        /// </summary>
        private Assembly _mechanicalAssemblies;
        public virtual Assembly MechanicalAssembly { get { return _mechanicalAssemblies; } set { _mechanicalAssemblies = value; } }
        /// <summary>
        /// Bi directional relationship to main assemblies
        /// </summary>
        private Assembly _mainAssemblies;
        public virtual Assembly MainAssembly { get { return _mainAssemblies; } set { _mainAssemblies = value; } }
        /// <summary>
        /// Bi directional relationship to daughter assemblies
        /// </summary>
        private Assembly _daughterAssemblies;
        public virtual Assembly DaughterAssembly { get { return _daughterAssemblies; } set { _daughterAssemblies = value; } }
        /// <summary>
        /// Bi directional relationship to adapter cards
        /// </summary>
        private Assembly _adapterCard;
        public virtual Assembly AdapterCard { get { return _adapterCard; } set { _adapterCard = value; } }

        /// <summary>
        /// Within each slot the order matters: the Assembly must be assigned before its
        /// AssemblyType is set, or the property access would hit a null reference.
        /// </summary>
        public void Init()
        { 
            UnitManufacturingId = Data.GenerateComb();
            MechanicalAssembly = Data.InitNew<Assembly>();
            MechanicalAssembly.AssemblyType = "Mechanical Assembly";
            MainAssembly = Data.InitNew<Assembly>();
            MainAssembly.AssemblyType = "Main Assembly";
            DaughterAssembly = Data.InitNew<Assembly>();
            DaughterAssembly.AssemblyType = "Daughter Assembly";
            AdapterCard = Data.InitNew<Assembly>();
            AdapterCard.AssemblyType = "Adapter Card";
        }
        #region IAuditable Member
        private string _changedBy;
        public string ChangedBy { get { return _changedBy; } set { _changedBy = value; } }
        private DateTime _lastChanged;
        public DateTime LastChanged { get { return _lastChanged; } set { _lastChanged = value; } }
        public string GetDisplayableName()
        {
            return "unit manufacturing";
        }
        public string GetObjectName()
        {
            return this.GetType().Name;
        }
        public Type GetEntityType()
        {
            return typeof(UnitManufacturing);
        }
        /// <summary>
        /// Returns UnitManufacturingId, the key assigned in Init.
        /// </summary>
        public Guid GetObjectId()
        {
            return UnitManufacturingId;
        }
        #endregion
    }
}
