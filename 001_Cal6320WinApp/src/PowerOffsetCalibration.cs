/*
 * Computes a phase's active-power offset register value from two energy counts, and reads such
 * counts from the chip over a Transaction. LAENERGY_Msrmt writes the phase's mode, gain, phase and
 * offset registers, waits for the status bit that marks a finished accumulation, and returns the
 * energy count. PowerOffsetCalibration.PerformCalibration takes two counts with their currents and
 * extrapolates to the energy at zero current. It clamps the result to the register range, stores
 * it under its XML tag in PowerOffsetList and appends it to Results.
 */
using System;
using System.Collections;
using Cal6320WinApp.Utility;

namespace Cal6320WinApp
{
	public class PowerOffsetCalibration
	{
		bool process;
		Transaction xaction;
		int laenergy1;
		int laenergy2;
		float i1;
		float i2;
		float offset;
		float n;
		int aposRegValue;
		Hashtable poXmlList;
		string results;

		public bool Process { get { return process; } 
			                  set { process = value; } }
		public Transaction Xaction { get { return xaction; } 
			                            private set { xaction = value; } }
		/// <summary>
		/// PerformCalibration overwrites this with its argument rescaled to LINCYC2 cycles, so
		/// after the call it no longer holds the value a caller set.
		/// </summary>
		public int LAENERGY_1 { get { return laenergy1; } 
			                         set { laenergy1 = value; } }
		/// <summary>
		/// Never computed here: the caller must set it before PerformCalibration, which reads it as
		/// the energy at current I_2 over LINCYC2 cycles.
		/// </summary>
		public int LAENERGY_2 { get { return laenergy2; } 
			                         set { laenergy2 = value; } }
		public float I_1 { get { return i1; } private set { i1 = value; } }
		public float I_2 { get { return i2; } private set { i2 = value; } }
		public float Offset { get { return offset; } 
			                    private set { offset = value; } }
		public float N { get { return n; } private set { n = value; } }
		public int APOS { get { return aposRegValue; }
			                     private set { aposRegValue = value; } }
		public Hashtable PowerOffsetList { get { return poXmlList; }
		                                       private set { poXmlList = value; } }
		public string Results { get { return results; } set { results = value; } }

		public bool PerformCalibration(short chip,float Frequency,MeterPhase phase,string poXmlTag,
										int LINCYC1,int LINCYC2,int CFDEN,int LAENERGY_1,float I_1,float I_2)
		{
			bool res = true;
			// Rescales the first count to the second count's cycle length so both cover equal
			// time; for example 1000 counts with LINCYC1 = 100 and LINCYC2 = 200 becomes 2000.
			this.LAENERGY_1 = (int)(LAENERGY_1 * ((float)LINCYC2 / (float)LINCYC1));
			this.I_1 = I_1;
			this.I_2 = I_2;
			Results += "\t\tLAENERGY 2  = " + LAENERGY_2 + "\r\n";
			
			// LINCYC2 is taken as a count of half-cycles, so 200 at 50 Hz gives 200 / 100 = 2 s; N
			// is that time in 0.4 microsecond steps, here 5,000,000.
			float accumulationTime = LINCYC2 / (2*Frequency);

			N = accumulationTime / 4e-7f;
			// Solves E = k·I + Offset through the two points to get the energy at zero current;
			// with I_1 = 10, I_2 = 1, LAENERGY_1 = 2000 and LAENERGY_2 = 210 this is (2100 − 2000)
			// / 9 = 11.1, truncated to 11.
			Offset=(int)((LAENERGY_2*this.I_1 - this.LAENERGY_1 * this.I_2)/(this.I_1 - this.I_2));
			// Turns the offset per accumulation step into register units scaled by 2^28, with the
			// sign reversed; 11 / 5,000,000 × 268,435,456 ≈ 590.6, and the cast truncates toward
			// zero, giving APOS = −590.
			APOS = (int)(-(Offset/N) * Math.Pow(2,28));

			// The register holds −2048..2047; an out-of-range value is clamped and flagged false,
			// but it is still stored and reported.
			if(APOS < -2048)
			{
				APOS = -2048;
				res=false;
			}
			else if(APOS > 2047)
			{
				APOS = 2047;
				res=false;
			}
			var data = new Coefficient(APOS,APOS.GetType().ToString(),res);
			// Hashtable.Add throws ArgumentException when the tag is already present, so each tag
			// can be stored only once per instance.
			PowerOffsetList.Add(poXmlTag, data);
			Results +="\t\t" + poXmlTag + " = " + APOS + "\r\n";
			return res;
		}

		public PowerOffsetCalibration(Transaction xaction)
		{
			PowerOffsetList = new Hashtable();
			this.Xaction = xaction;
		}
	}

	/// <summary>
	/// Reads one phase's accumulated active energy: Get first writes the registers, then waits for
	/// and returns a finished LAENERGY count.
	/// </summary>
	public class LAENERGY_Msrmt
	{
		short chip;
		MeterPhase phase;
		Transaction xaction;
		Register laenergy;
		Register cfden;
		Register watmode;
		Register rstatus;
		Register lincyc;
		Registers ade7754Registers;

		public short Chip { get { return chip; } private set { chip = value; } }
		public MeterPhase Phase { get { return phase; } 
			                      private set { phase = value; } }
		public Transaction Xaction { get { return xaction; } 
			                         private set { xaction = value; } }
		public Register LAENERGY { get { return laenergy; } 
			                       private set { laenergy = value; } }
		public Register CFDEN
		{
			get { return cfden; }
			private set { cfden = value; }
		}
		public Register WATMODE
		{
			get { return watmode; }
			private set { watmode = value; }
		}
		public Register RSTATUS
		{
			get { return rstatus; }
			private set { rstatus = value; }
		}
		public Register LINCYC
		{
			get { return lincyc; }
			private set { lincyc = value; }
		}
		public Registers ADE7754Registers
		{
			get { return ade7754Registers; }
			private set { ade7754Registers = value; }
		}
		
		/// <summary>
		/// Polls RSTATUS until bit 0x0400 is set. Replies are split as comma-separated fields,
		/// where field 1 "0" means the value in field 3 is valid. After one minute it throws, so a
		/// not-ready register is never read as a reading.
		/// </summary>
		void IsLaEnergyRegisterReady(short chip,Register RSTATUS)
		{
			string[] message = new string[4];
			int LaEnergyStatus = 0;
			DateTime timeOut = DateTime.Now.AddMinutes(1);
			while(!((LaEnergyStatus & 0x0400) == 0x0400))
			{
				message = Xaction.Execute(Register.GetCommand(chip,RSTATUS)).Split(Convert.ToChar(","));
				// A reply whose second field is not "0" leaves the previous status in place, so
				// the loop polls again.
				if(message[1]=="0")
				{
					LaEnergyStatus = Convert.ToInt32(message[3]);
				}
				// Checked after every poll, so even a ready reply that arrives past the deadline
				// throws.
				if(DateTime.Now > timeOut)
				{
					throw new TimeoutException("Chip " + chip + " did not finish its energy accumulation within a minute.");
				}
			}			
		}
		
		public void SetRegisters()
		{
			Register GAIN = null;
			Register PHCAL = null;
			Register APOS = null;

			// Each phase gets its own WATMODE value and its own gain, phase and offset registers,
			// whose Values as held in ADE7754Registers are the ones written below.
			switch(Phase)
			{
				case MeterPhase.A:
					WATMODE.Value=0x24;
					GAIN = (Register)ADE7754Registers.List[RegNumber.AWG];
					PHCAL = (Register)ADE7754Registers.List[RegNumber.APHCAL];
					APOS = (Register)ADE7754Registers.List[RegNumber.AAPOS];
					break;
				case MeterPhase.B:
					WATMODE.Value=0x12;
					GAIN = (Register)ADE7754Registers.List[RegNumber.BWG];
					PHCAL = (Register)ADE7754Registers.List[RegNumber.BPHCAL];
					APOS = (Register)ADE7754Registers.List[RegNumber.BAPOS];
					break;
				case MeterPhase.C:
					WATMODE.Value=0x09;
					GAIN = (Register)ADE7754Registers.List[RegNumber.CWG];
					PHCAL = (Register)ADE7754Registers.List[RegNumber.CPHCAL];
					APOS = (Register)ADE7754Registers.List[RegNumber.CAPOS];
					break;
			}
			Xaction.Execute(Register.SetCommand(Chip,WATMODE));
			Xaction.Execute(Register.SetCommand(Chip,CFDEN));
			Xaction.Execute(Register.SetCommand(Chip,LINCYC));
			Xaction.Execute(Register.SetCommand(Chip,GAIN));
			Xaction.Execute(Register.SetCommand(Chip,PHCAL));
			Xaction.Execute(Register.SetCommand(Chip,APOS));
			// These two reads come after all writes; their replies are not used.
			Xaction.Execute(Register.GetCommand(Chip,RSTATUS));
			Xaction.Execute(Register.GetCommand(Chip,LAENERGY));
		}

		/// <summary>
		/// Waits for a finished accumulation, issues one LAENERGY read whose reply is dropped,
		/// waits again, and returns the next read. A reply whose second field is not "0" gives 0; a
		/// reply with fewer than four comma-separated fields throws IndexOutOfRangeException.
		/// </summary>
		public int GetRegisters()
		{
			string[] message = new string[4];
			int LaEnergy = 0;
			IsLaEnergyRegisterReady(Chip,RSTATUS);
			Xaction.Execute(Register.GetCommand(Chip,LAENERGY));
			IsLaEnergyRegisterReady(Chip,RSTATUS);
			message = Xaction.Execute(Register.GetCommand(Chip,LAENERGY)).Split(Convert.ToChar(","));
			if(message[1] == "0")
			{
				LaEnergy = Convert.ToInt32(message[3]);
			}
			return LaEnergy;
		}

		/// <summary>
		/// Writes the settings before any wait, so the counts returned are read after the new
		/// register values have been sent.
		/// </summary>
		public int Get()
		{
			SetRegisters();
			return GetRegisters();
		}

		public LAENERGY_Msrmt(short chip,MeterPhase phase,
		                      int lincyc,int cfden,Transaction xaction)
		{
			// The named registers are looked up once here and kept; LINCYC and CFDEN take the
			// constructor's values, and SetRegisters later writes these Values to the chip.
			ADE7754Registers = new Registers();
			WATMODE = (Register)ADE7754Registers.List[RegNumber.WATMODE];
			RSTATUS = (Register)ADE7754Registers.List[RegNumber.RSTATUS];
			LAENERGY = (Register)ADE7754Registers.List[RegNumber.LAENERGY];
			CFDEN = (Register)ADE7754Registers.List[RegNumber.CFDEN];
			LINCYC = (Register)ADE7754Registers.List[RegNumber.LINCYC];
			Chip = chip;
			Phase = phase;
			LINCYC.Value = lincyc;
			CFDEN.Value = cfden;
			Xaction = xaction;
		}
	}
}
