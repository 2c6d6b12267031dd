/*
 * Configures an instrument through the GPIB base class by writing command strings. Fixed tables
 * map a requested voltage or current to a range string. Setup turns the output off and resets the
 * instrument. It then selects the voltage range and amplitude, then the current range and
 * amplitude, sets the frequency to 60 and turns the output on, stopping at the first Write that
 * fails. Both tables are rebuilt on every range call and are walked by index in key order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Globalization;

namespace MeldaVo
{
	/// <summary>
	/// Holds a closed limit interval and the range text that is written to the instrument when a
	/// value falls inside it.
	/// </summary>
	public class MsrmtUnit
	{
		private float myLowerLimit;
		private float myUpperLimit;
		private string myRange;
		public float LowerLimit { get { return myLowerLimit; } set { myLowerLimit = value; } }
		public float UpperLimit { get { return myUpperLimit; } set { myUpperLimit = value; } }
		public string Range { get { return myRange; } set { myRange = value; } }
		public MsrmtUnit() {}
		public MsrmtUnit(float lower, float upper, string range)
		{
			myLowerLimit = lower;
			myUpperLimit = upper;
			myRange = range;
		}
	}
	[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")] 
	public class Current : MsrmtUnit
	{
		public Current(float lower, float upper, string range)
		{
			LowerLimit = lower;
			UpperLimit = upper;
			Range = range;
		}
	}
	public class CurrentTable
	{
		private Hashtable myList;
		public Hashtable List { get { return myList; } set { myList = value; } }
		public CurrentTable()
		{
			Int32 index = 0;
			myList = new Hashtable();
			// Keys are consecutive Int32 values from 0, so the range setters can look entries up
			// by loop index. The intervals overlap, so the lowest matching key wins: 0.3 A is
			// outside 0.05–0.25 and selects key 1, "0.05,0.5".
			myList.Add(index++, new Current(.05f, .25f, "0.05,0.25"));
			myList.Add(index++, new Current(.05f, .5f, "0.05,0.5"));
			myList.Add(index++, new Current(.1f, 1f, "0.1,1"));
			myList.Add(index++, new Current(.2f, 2f, "0.2,2"));
			myList.Add(index++, new Current(.5f, 5f, "0.5,5"));
			myList.Add(index++, new Current(1f, 10f, "1,10"));
			myList.Add(index++, new Current(2f, 21f, "2,21"));
		}
	}
	public class Voltage : MsrmtUnit
	{
		public Voltage(float lower, float upper, string range)
		{
			LowerLimit = lower;
			UpperLimit = upper;
			Range = range;
		}
	}
	public class VoltageTable
	{
		private Hashtable myList;
		public Hashtable List { get { return myList; } set { myList = value; } }
		public VoltageTable()
		{
			Int32 index = 0;
			myList = new Hashtable();
			// 20 V is outside 1–16 and matches key 1, so the string "2.33,33" is sent.
			myList.Add(index++, new Voltage(1f, 16f, "1,16"));
			myList.Add(index++, new Voltage(2.3f, 33f, "2.33,33"));
			myList.Add(index++, new Voltage(5.6f, 78f, "5.6,78"));
			myList.Add(index++, new Voltage(11f, 168f, "11,168"));
			myList.Add(index++, new Voltage(23f, 336f, "23,336"));
		}
	}
	[SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments"), 
	SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
	public class GPIBDevice : GPIB.GPIB
	{
		/// <summary>
		/// Returns false only when Write fails. A value outside every entry, such as 0.5 V or 400
		/// V, sends nothing and still returns true.
		/// </summary>
		public bool SetVoltageRange(float volts)
		{
			VoltageTable vTable = new VoltageTable();
			Voltage voltage;
			for(Int32 i=0; i < vTable.List.Count; i++)
			{
				// The boxed int i equals the boxed Int32 keys, so the Hashtable lookup finds the
				// entry.
				voltage = (Voltage)vTable.List[i];
				if(volts >= voltage.LowerLimit && volts <= voltage.UpperLimit)
				{
					if(!Write("SOUR:PHAS1:VOLT:RANG " + voltage.Range))
					{
						return false;
					}
					break;
				}
			}
			return true;
		}
		public bool SetCurrentRange( float amps )
		{
			CurrentTable cTable = new CurrentTable();
			Current current;
			for(int i=0; i < cTable.List.Count; i++)
			{
				current = (Current)cTable.List[i];
				if( amps >= current.LowerLimit && amps <= current.UpperLimit )
				{
					if( !Write("SOUR:PHAS1:CURR:RANG " + current.Range) )
					{
						return false;
					}
					// Blocks the calling thread for one second after a current range is written;
					// the voltage path has no such wait.
					System.Threading.Thread.Sleep(1000);
					break;
				}
			}
			return true;
		}
		public bool Setup(float Voltage,  float Current) 
		{
			if(!Write("OUTP:STAT OFF"))
			{
				return false;
			}
			if(!Write("*RST"))
			{
				return false;
			}
			if(!Write("UNIT:MHAR:VOLT ABS"))
			{
				return false;
			}
			if(!SetVoltageRange(Voltage))
			{
				return false;
			}
			// The invariant culture keeps a period as the decimal mark, so 120.5 is sent as
			// "120.5,0" under any system locale.
			if(!Write("SOUR:PHAS1:VOLT:MHAR:HARM1 " +Voltage.ToString(CultureInfo.InvariantCulture) + ",0" ))
			{
				return false;
			}
			if(!Write("SOUR:PHAS1:VOLT:STAT ON"))
			{
				return false;
			}	
			if(!Write("UNIT:MHAR:CURR ABS" ))
			{
				return false;
			}
			if(!SetCurrentRange(Current))
			{
				return false;
			}
			if(!Write("SOUR:PHAS1:CURR:MHAR:HARM1 " +Current.ToString(CultureInfo.InvariantCulture) + ",0" ))
			{
				return false;
			}
			if(!Write("SOUR:PHAS1:CURR:STAT ON" ))
			{
				return false;
			}
			if(!Write("SOUR:FREQ 60" ))
			{
				return false;
			}
			if(!Write("OUTP:STAT ON" ))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Discards Write's result, so callers cannot see a failed switch.
		/// </summary>
		public void EnablePower(bool enable)
		{
			if(enable)
			{
				Write("OUTP:STAT ON");
			}
			else
			{
				Write("OUTP:STAT OFF");
			}
		}
		public GPIBDevice() : base() {}
		public GPIBDevice(int boardId, byte primaryAddress, byte secondaryAddress) : base(boardId, primaryAddress, secondaryAddress) {}
	}
}
