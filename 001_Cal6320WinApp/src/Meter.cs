/*
 * Defines the meter kinds and the Meter class, which holds one metering channel's identity, probe
 * list, enabled flag and energy totals. All of these are plain get/set properties with no
 * validation. The two constructors that take a type derive Constant from it. Every constructor
 * starts the five energy totals at -1 until a caller sets them.
 */
using System;
using System.Collections.Generic;

namespace Cal6320WinApp
{
    //====================================================================
    // Declares the different types of meters
    //====================================================================
    public enum MeterType { Single, Two, Three };


    /// <summary>
    /// This encapsulates a metering channel.  A meter is comprised of a collection
    /// of probes only limited by the number of probes that can be attached to
    /// the board.
    /// </summary>
    public class Meter
    {
        private int myNumber;
        private String myName;
        private MeterType myType;
        /// <summary>
        /// Set from the type in the two typed constructors; after the parameterless constructor it
        /// stays 0 until Constant is assigned.
        /// </summary>
        private int myConstant;
        /// <summary>
        /// Starts at -1 in the parameterless constructor; the other two constructors take it from
        /// the caller.
        /// </summary>
        private int myCounter;
        private bool myEnabled;
        private List<Probe> myProbes;
		/// <summary>
		/// The five energy totals start at -1 in every constructor, a value distinct from a real
		/// zero reading.
		/// </summary>
		private int myWattHoursDelivered;
		private int myWattHoursReceived;
		private int myVARHoursDelivered;
		private int myVARHoursReceived;
		private int myVoltAmpHours;
		private string myBadgeNumber;

        /// <summary>
        /// Leaves Number at 0, Name null, Type at Single and Constant at 0, but creates an empty
        /// probe list so Probes.Add works straight away.
        /// </summary>
        public Meter()
        {
            myCounter = -1;
            myWattHoursDelivered = -1;
            myWattHoursReceived = -1;
            myVARHoursDelivered = -1;
            myVARHoursReceived = -1;
            myVoltAmpHours = -1;
            myEnabled = true;
            myBadgeNumber = null;
            myProbes = new List<Probe>();
        }

        /// <summary>
        /// Starts with an empty probe list and stores the badge number as given.
        /// </summary>
        public Meter(int num, String name, int counter, bool enabled, MeterType type, String badge)
        {
            myNumber = num;
            myName = name;
            myType = type;
            myCounter = counter;
            myEnabled = enabled;
            myWattHoursDelivered = -1;
            myWattHoursReceived = -1;
            myVARHoursDelivered = -1;
            myVARHoursReceived = -1;
            myVoltAmpHours = -1;
            myBadgeNumber = badge;

            // Single and Two both give a constant of 2, and Three gives 3, so a Three meter gets
            // Constant 3. A MeterType value outside the enum matches no case and leaves Constant
            // at 0.
            switch (type)
            {
                case MeterType.Single:
                case MeterType.Two:
                    myConstant = 2;
                    break;
                case MeterType.Three:
                    myConstant = 3;
                    break;
            }

            myProbes = new List<Probe>();


        }

        /// <summary>
        /// Same as the badge constructor, except that the badge stays null and the caller's probe
        /// list becomes this meter's list.
        /// </summary>
        public Meter(int num, String name, int counter, bool enabled, MeterType type, List<Probe> probes)
        {
            myNumber = num;
            myName = name;
            myType = type;
            myCounter = counter;
            myEnabled = enabled;
            myWattHoursDelivered = -1;
            myWattHoursReceived = -1;
            myVARHoursDelivered = -1;
            myVARHoursReceived = -1;
            myVoltAmpHours = -1;
            myBadgeNumber = null;

            switch (type)
            {
                case MeterType.Single:
                case MeterType.Two:
                    myConstant = 2;
                    break;
                case MeterType.Three:
                    myConstant = 3;
                    break;
            }

            // The list reference itself is kept, so later changes made through the caller's
            // reference show up in Probes. A null list is stored as is, and Probes.Add would then
            // throw.
            myProbes = probes;
        }

        public int Number
        {
            get { return myNumber; }
            set { myNumber = value; }
        }

        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        public MeterType Type
        {
            get { return myType; }
            set { myType = value; }
        }

        /// <summary>
        /// Setting Type later does not recompute Constant, and assigning Constant overrides the
        /// value derived from the type.
        /// </summary>
        public int Constant
        {
            get { return myConstant; }
            set { myConstant = value; }
        }

        public int Counter
        {
            get { return myCounter; }
            set { myCounter = value; }
        }

        public bool Enabled
        {
            get { return myEnabled; }
            set { myEnabled = value; }
        }

        /// <summary>
        /// The meter's probes are Rogowski coils whose integrator is on.
        /// </summary>
        public bool IntegratorUsed { get; set; }

        //Added this accessor/mutator for the ProbeTable.
        public List<Probe> Probes
        {
            get { return myProbes; }
            set { myProbes = value; }
        }
		//Postive Whr
		public int WattHoursDelivered
		{
			get { return myWattHoursDelivered;}
			set { myWattHoursDelivered = value;}
		}
		//Negative Whr
		public int WattHoursReceived
		{
			get { return myWattHoursReceived;}
			set { myWattHoursReceived = value;}
		}
		//Postive VARhr
		public int VARHoursDelivered
		{
			get{return myVARHoursDelivered;}
			set{myVARHoursDelivered = value;}
		}
		//Negative VARhr
		public int VARHoursReceived
		{
			get{return myVARHoursReceived;}
			set{myVARHoursReceived = value;}
		}
		public int VoltAmpHours
		{
			get{return myVoltAmpHours;}
			set{myVoltAmpHours = value;}
		}
		public string BadgeNumber
		{
			get{return myBadgeNumber;}
			set{myBadgeNumber = value;}
		}

    }



}
