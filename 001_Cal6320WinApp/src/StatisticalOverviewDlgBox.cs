/*
 * Shows MIN, AVG, MAX and STDEV statistics of calibration or pulse-test results in up to four
 * grids, for a range of meter units. Units are filtered four ways: by the week and year digits and
 * the leading code inside UnitSerialNumber, by a passed/failed subquery on a parameters table, and
 * optionally by one unit picked from a list. CreateWeekSelectionText and
 * CreateManufacturerSelection build those WHERE fragments, and the unit list, Show Results, the
 * per-meter drill-down and the CSV export all reuse them. Table names, grouping and extra columns
 * are form-level strings switched by the result-type radio buttons, so every query built later
 * follows the current mode. Show Results fills the grids in statistic order and records which
 * statistic each grid holds. A header click later uses that record to open a per-meter breakdown
 * of the clicked column.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;


namespace Cal6320WinApp
{
	/// <summary>
	/// Summary description for StatisticalOverviewDlgBox.
	/// </summary>
	public class StatisticalOverviewDlgBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox gbWeeklySelection;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cbStDev;
		private System.Windows.Forms.CheckBox cbMin;
		private System.Windows.Forms.CheckBox cbMax;
		private System.Windows.Forms.CheckBox cbMean;
		private System.Windows.Forms.ComboBox cbEndYear;
		private System.Windows.Forms.ComboBox cbEndWeek;
		private System.Windows.Forms.ComboBox cbStartYear;
		private System.Windows.Forms.ComboBox cbStartWeek;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListBox lbUnits;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rbSelectAll;
		private System.Windows.Forms.RadioButton rbClearAll;
		private System.Windows.Forms.RadioButton rbCalibrationResults;
		private System.Windows.Forms.RadioButton rbPulseTestingResults;
		private System.Windows.Forms.CheckedListBox clbCalibrationResults;
		private System.Windows.Forms.GroupBox gbCalibration;
		private System.Windows.Forms.Button btnShowResults;
		private System.Windows.Forms.RadioButton rbFailed;
		/// <summary>
		/// Maps each column alias made by the aggregate arrays, plus "Percentage_Error", back to
		/// its source column, so a clicked grid header can be turned into a per-meter query. It is
		/// filled once in Load; Hashtable.Add throws on a repeated key, so SetUpHeadersHashtable
		/// must not run a second time.
		/// </summary>
		private Hashtable Headers=new Hashtable();
		private System.Windows.Forms.ComboBox cbManufacturer;
		/// <summary>
		/// Supplies the name-to-code table used for the manufacturer filter and for the grid
		/// captions.
		/// </summary>
		private Manufacturer MyManufacturer = new Manufacturer();
		/// <summary>
		/// Current manufacturer code already wrapped in single quotes, ready to splice into
		/// CreateManufacturerSelection; set in Load and on every manufacturer change.
		/// </summary>
		private string StrManufacturer="";
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button btnExportData;
		/// <summary>
		/// Show Results fills the four grids in order, one statistic per visible grid; a grid's
		/// position in MyDataGridList is its key in GridAndSource.
		/// </summary>
		private GridExSource.GridEx gEx0;
		private GridExSource.GridEx gEx1;
		private GridExSource.GridEx gEx2;
		private GridExSource.GridEx gEx3;
		/// <summary>
		/// The leading and trailing spaces are needed: queries join this straight onto "from" and
		/// onto "GROUP BY" with no separator of their own, so " CalibrationResults " yields "from
		/// CalibrationResults GROUP BY". The pulse table name keeps the same padding.
		/// </summary>
		private string SourceTable=" CalibrationResults ";
		/// <summary>
		/// Table whose Passed column the PassedFailed clause tests; it is used only inside an IN
		/// subquery that keeps units having a matching record.
		/// </summary>
		private string ParametersTable="CalibrationParameters";
		private System.Windows.Forms.RadioButton rbPassed;
		/// <summary>
		/// Trailing GROUP BY of the Show Results query. It is empty in calibration mode, so each
		/// statistic gives one row, and " Group By PowerFactor" in pulse mode, so each power factor
		/// gets its own row. Reset at the start of every run.
		/// </summary>
		private string SqlEnding;
		/// <summary>
		/// Set to ", PowerFactor" when pulse results are chosen, and by the pulse branch of Show
		/// Results. It widens the "latest LastUpdated per unit" subquery so each power factor keeps
		/// its own latest row; export uses it too.
		/// </summary>
		private string OtherColumn;
		/// <summary>
		/// Set by CreateWeekSelectionText: true when the last clause built filtered on one unit
		/// from the list, false when it used the week and year range. MetersDisplay reads it to
		/// decide whether to open a drill-down.
		/// </summary>
		private bool UnitSelected;
		/// <summary>
		/// GROUP BY used only by the per-meter drill-down; it must list every plain column that
		/// Parameters adds to that SELECT.
		/// </summary>
		private string SqlEnd=" Group By MeterNumber";
		/// <summary>
		/// Extra columns placed ahead of the aggregate in the drill-down SELECT. It ends with ", "
		/// so it joins the aggregate directly, and it is empty in calibration mode.
		/// </summary>
		private string Parameters="";
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// WHERE clause of the parameters subquery. The default counts a null Passed value as
		/// passed; rbFailed swaps it for " where Passed= 0 ".
		/// </summary>
		private string PassedFailed=" where Passed Is Null Or Passed= 1 ";
		/// <summary>
		/// Member order must match the order in which SetUpArrayLists adds the statistics. Show
		/// Results casts its loop index to this enum to label each grid and, in pulse mode, to name
		/// the SQL aggregate, so index 1 gives "AVG".
		/// </summary>
		public enum CheckBoxSelection
		{MIN,AVG,MAX,STDEV};

		/// <summary>
		/// Maps a grid index to the Selection key ("min", "avg", "max" or "stDev") of the statistic
		/// shown in that grid, so a header click on that grid rebuilds the same aggregate.
		/// </summary>
		private Hashtable GridAndSource = new Hashtable();
		/// <summary>
		/// Holds four ResultTypeSelection entries in the order MIN, AVG, MAX, STDEV, each pairing a
		/// check box with its SQL array and its selection key.
		/// </summary>
		private ArrayList MyCheckBoxList = new ArrayList();
		/// <summary>
		/// Grids in the fixed order gEx0 to gEx3; the index here is the grid number used by
		/// GridAndSource and by the header-click handlers.
		/// </summary>
		private ArrayList MyDataGridList = new ArrayList();
		
		/// <summary>
		/// Entries 0 to 13 line up with the items of clbCalibrationResults in the same order, so
		/// CreateSubSql picks the SQL for item m by index m. The last entry joins all of them and
		/// is used when Select All is on. Every alias needs a matching key in Headers.
		/// </summary>
		private string[]
					MaxSubString={"MAX(CFDEN) AS 'CFDEN'", 
					  			 "MAX(W_Scale) AS WScale",
								 "MAX(AWG_0) AS AWG0,MAX(AWG_1) AS AWG1,MAX(AWG_2) AS AWG2,MAX(BWG_0) AS BWG0,MAX(BWG_1) AS BWG1 ,MAX(BWG_2) AS BWG2,MAX(CWG_0) AS CWG0,MAX(CWG_1) AS CWG1,MAX(CWG_2) AS CWG2",
          						 "MAX(AAPOS_0) AS AAPOS0,MAX(AAPOS_1) AS AAPOS1,MAX(AAPOS_2) AS AAPOS2,MAX(BAPOS_0) AS BAPOS0,MAX(BAPOS_1) AS BAPOS1,MAX(BAPOS_2) AS BAPOS2,MAX(CAPOS_0) AS CAPOS0,MAX(CAPOS_1) AS CAPOS1,MAX(CAPOS_2) AS CAPOS2",
								 "MAX(APHCAL_0) AS APHCAL0,MAX(APHCAL_1) AS APHCAL1,MAX(APHCAL_2) AS APHCAL2,MAX(BPHCAL_0) AS BPHCAL0,MAX(BPHCAL_1) AS BPHCAL1,MAX(BPHCAL_2) AS BPHCAL2,MAX(CPHCAL_0) AS CPHCAL0,MAX(CPHCAL_1) AS CPHCAL1,MAX(CPHCAL_2) AS CPHCAL2",
	  						     "MAX(AVrmsOS_0) AS AVrmsOS0,MAX(AVrmsOS_1) AS AVrmsOS1,MAX(AVrmsOS_2) AS AVrmsOS2,MAX(BVrmsOS_0) AS BVrmsOS0,MAX(BVrmsOS_1) AS BVrmsOS1,MAX(BVrmsOS_2) AS BVrmsOS2,MAX(CVrmsOS_0) AS CVrmsOS0,MAX(CVrmsOS_1) AS CVrmsOS1,MAX(CVrmsOS_2)AS CVrmsOS2 ",
								 "MAX(AIrmsOS) AS A_IrmsOS,MAX(BIrmsOS) AS B_IrmsOS,MAX(CIrmsOS) AS C_IrmsOS",
								 "MAX(AVrmsScale_0) AS AVrmsScale0,MAX(AVrmsScale_1) AS AVrmsScale1,MAX(AVrmsScale_2) AS AVrmsScale2,MAX(BVrmsScale_0) AS BVrmsScale0,MAX(BVrmsScale_1) AS BVrmsScale1,MAX(BVrmsScale_2) AS BVrmsScale2,MAX(CVrmsScale_0) AS CVrmsScale0,MAX(CVrmsScale_1) AS CVrmsScale1,MAX(CVrmsScale_2) AS CVrmsScale2",
                                 "MAX(AIrmsScale) AS A_IrmsScale,MAX(BIrmsScale) AS B_IrmsScale,MAX(CIrmsScale) AS C_IrmsScale",
                                 "MAX(AVAG_0) AS AVAG0,MAX(AVAG_1) AS AVAG1,MAX(AVAG_2) AS AVAG2,MAX(BVAG_0) AS BVAG0,MAX(BVAG_1) AS BVAG1,MAX(BVAG_2) AS BVAG2,MAX(CVAG_0) AS CVAG0,MAX(CVAG_1) AS CVAG1,MAX(CVAG_2) AS CVAG2",
						         "MAX(VA_Scale) AS VAScale",
								 "MAX(SAGCYC) AS SAG_CYC",
								 "MAX(SAGLVL) AS SAG_LVL",
                                 "MAX(VPEAK) AS V_PEAK",
                                 "MAX(CFDEN) AS 'CFDEN',MAX(W_Scale) AS WScale,MAX(AWG_0) AS AWG0,MAX(AWG_1) AS AWG1,MAX(AWG_2) AS AWG2,MAX(BWG_0) AS BWG0,MAX(BWG_1) AS BWG1 ,MAX(BWG_2) AS BWG2,MAX(CWG_0) AS CWG0,MAX(CWG_1) AS CWG1,MAX(CWG_2) AS CWG2,MAX(AAPOS_0) AS AAPOS0,MAX(AAPOS_1) AS AAPOS1,MAX(AAPOS_2) AS AAPOS2,MAX(BAPOS_0) AS BAPOS0,MAX(BAPOS_1) AS BAPOS1,MAX(BAPOS_2) AS BAPOS2,MAX(CAPOS_0) AS CAPOS0,MAX(CAPOS_1) AS CAPOS1,MAX(CAPOS_2) AS CAPOS2,MAX(APHCAL_0) AS APHCAL0,MAX(APHCAL_1) AS APHCAL1,MAX(APHCAL_2) AS APHCAL2,MAX(BPHCAL_0) AS BPHCAL0,MAX(BPHCAL_1) AS BPHCAL1,MAX(BPHCAL_2) AS BPHCAL2,MAX(CPHCAL_0) AS CPHCAL0,MAX(CPHCAL_1) AS CPHCAL1,MAX(CPHCAL_2) AS CPHCAL2,MAX(AVrmsOS_0) AS AVrmsOS0,MAX(AVrmsOS_1) AS AVrmsOS1,MAX(AVrmsOS_2) AS AVrmsOS2,MAX(BVrmsOS_0) AS BVrmsOS0,MAX(BVrmsOS_1) AS BVrmsOS1,MAX(BVrmsOS_2) AS BVrmsOS2,MAX(CVrmsOS_0) AS CVrmsOS0,MAX(CVrmsOS_1) AS CVrmsOS1,MAX(CVrmsOS_2)AS CVrmsOS2 , MAX(AIrmsOS) AS A_IrmsOS,MAX(BIrmsOS) AS B_IrmsOS,MAX(CIrmsOS) AS C_IrmsOS,MAX(AVrmsScale_0) AS AVrmsScale0,MAX(AVrmsScale_1) AS AVrmsScale1,MAX(AVrmsScale_2) AS AVrmsScale2,MAX(BVrmsScale_0) AS BVrmsScale0,MAX(BVrmsScale_1) AS BVrmsScale1,MAX(BVrmsScale_2) AS BVrmsScale2,MAX(CVrmsScale_0) AS CVrmsScale0,MAX(CVrmsScale_1) AS CVrmsScale1,MAX(CVrmsScale_2) AS CVrmsScale2,MAX(AIrmsScale) AS A_IrmsScale,MAX(BIrmsScale) AS B_IrmsScale,MAX(CIrmsScale) AS C_IrmsScale,MAX(AVAG_0) AS AVAG0,MAX(AVAG_1) AS AVAG1,MAX(AVAG_2) AS AVAG2,MAX(BVAG_0) AS BVAG0,MAX(BVAG_1) AS BVAG1,MAX(BVAG_2) AS BVAG2,MAX(CVAG_0) AS CVAG0,MAX(CVAG_1) AS CVAG1,MAX(CVAG_2) AS CVAG2,MAX(VA_Scale) AS VAScale,MAX(SAGCYC) AS SAG_CYC,MAX(SAGLVL) AS SAG_LVL,MAX(VPEAK) AS V_PEAK" //15
                                };
		/// <summary>
		/// Same layout as MaxSubString with MIN. Keep the four arrays aligned entry by entry,
		/// because a checked item reads the same index from whichever array is active.
		/// </summary>
		private string[] 
                    MinSubString={
                                 "MIN(CFDEN) AS 'CFDEN'",
                                 "MIN(W_Scale) AS WScale",
                                 "MIN(AWG_0) AS AWG0,MIN(AWG_1) AS AWG1,MIN(AWG_2) AS AWG2,MIN(BWG_0) AS BWG0,MIN(BWG_1) AS BWG1 ,MIN(BWG_2) AS BWG2,MIN(CWG_0) AS CWG0,MIN(CWG_1) AS CWG1,MIN(CWG_2) AS CWG2",
							     "MIN(AAPOS_0) AS AAPOS0,MIN(AAPOS_1) AS AAPOS1,MIN(AAPOS_2) AS AAPOS2,MIN(BAPOS_0) AS BAPOS0,MIN(BAPOS_1) AS BAPOS1,MIN(BAPOS_2) AS BAPOS2,MIN(CAPOS_0) AS CAPOS0,MIN(CAPOS_1) AS CAPOS1,MIN(CAPOS_2) AS CAPOS2",
							     "MIN(APHCAL_0) AS APHCAL0,MIN(APHCAL_1) AS APHCAL1,MIN(APHCAL_2) AS APHCAL2,MIN(BPHCAL_0) AS BPHCAL0,MIN(BPHCAL_1) AS BPHCAL1,MIN(BPHCAL_2) AS BPHCAL2,MIN(CPHCAL_0) AS CPHCAL0,MIN(CPHCAL_1) AS CPHCAL1,MIN(CPHCAL_2) AS CPHCAL2",
							     "MIN(AVrmsOS_0) AS AVrmsOS0,MIN(AVrmsOS_1) AS AVrmsOS1,MIN(AVrmsOS_2) AS AVrmsOS2,MIN(BVrmsOS_0) AS BVrmsOS0,MIN(BVrmsOS_1) AS BVrmsOS1,MIN(BVrmsOS_2) AS BVrmsOS2,MIN(CVrmsOS_0) AS CVrmsOS0,MIN(CVrmsOS_1) AS CVrmsOS1,MIN(CVrmsOS_2)AS CVrmsOS2 ",
                                 "MIN(AIrmsOS) AS A_IrmsOS,MIN(BIrmsOS) AS B_IrmsOS,MIN(CIrmsOS) AS C_IrmsOS",
							     "MIN(AVrmsScale_0) AS AVrmsScale0,MIN(AVrmsScale_1) AS AVrmsScale1,MIN(AVrmsScale_2) AS AVrmsScale2,MIN(BVrmsScale_0) AS BVrmsScale0,MIN(BVrmsScale_1) AS BVrmsScale1,MIN(BVrmsScale_2) AS BVrmsScale2,MIN(CVrmsScale_0) AS CVrmsScale0,MIN(CVrmsScale_1) AS CVrmsScale1,MIN(CVrmsScale_2) AS CVrmsScale2",
                                 "MIN(AIrmsScale) AS A_IrmsScale,MIN(BIrmsScale) AS B_IrmsScale,MIN(CIrmsScale) AS C_IrmsScale",
                                 "MIN(AVAG_0) AS AVAG0,MIN(AVAG_1) AS AVAG1,MIN(AVAG_2) AS AVAG2,MIN(BVAG_0) AS BVAG0,MIN(BVAG_1) AS BVAG1,MIN(BVAG_2) AS BVAG2,MIN(CVAG_0) AS CVAG0,MIN(CVAG_1) AS CVAG1,MIN(CVAG_2) AS CVAG2",
							     "MIN(VA_Scale) AS VAScale",
                                 "MIN(SAGCYC) AS SAG_CYC",
                                 "MIN(SAGLVL) AS SAG_LVL",
                                 "MIN(VPEAK) AS V_PEAK",
                                 "MIN(CFDEN) AS 'CFDEN',MIN(W_Scale) AS WScale,MIN(AWG_0) AS AWG0,MIN(AWG_1) AS AWG1,MIN(AWG_2) AS AWG2,MIN(BWG_0) AS BWG0,MIN(BWG_1) AS BWG1 ,MIN(BWG_2) AS BWG2,MIN(CWG_0) AS CWG0,MIN(CWG_1) AS CWG1,MIN(CWG_2) AS CWG2,MIN(AAPOS_0) AS AAPOS0,MIN(AAPOS_1) AS AAPOS1,MIN(AAPOS_2) AS AAPOS2,MIN(BAPOS_0) AS BAPOS0,MIN(BAPOS_1) AS BAPOS1,MIN(BAPOS_2) AS BAPOS2,MIN(CAPOS_0) AS CAPOS0,MIN(CAPOS_1) AS CAPOS1,MIN(CAPOS_2) AS CAPOS2,MIN(APHCAL_0) AS APHCAL0,MIN(APHCAL_1) AS APHCAL1,MIN(APHCAL_2) AS APHCAL2,MIN(BPHCAL_0) AS BPHCAL0,MIN(BPHCAL_1) AS BPHCAL1,MIN(BPHCAL_2) AS BPHCAL2,MIN(CPHCAL_0) AS CPHCAL0,MIN(CPHCAL_1) AS CPHCAL1,MIN(CPHCAL_2) AS CPHCAL2,MIN(AVrmsOS_0) AS AVrmsOS0,MIN(AVrmsOS_1) AS AVrmsOS1,MIN(AVrmsOS_2) AS AVrmsOS2,MIN(BVrmsOS_0) AS BVrmsOS0,MIN(BVrmsOS_1) AS BVrmsOS1,MIN(BVrmsOS_2) AS BVrmsOS2,MIN(CVrmsOS_0) AS CVrmsOS0,MIN(CVrmsOS_1) AS CVrmsOS1,MIN(CVrmsOS_2)AS CVrmsOS2 , MIN(AIrmsOS) AS A_IrmsOS,MIN(BIrmsOS) AS B_IrmsOS,MIN(CIrmsOS) AS C_IrmsOS,MIN(AVrmsScale_0) AS AVrmsScale0,MIN(AVrmsScale_1) AS AVrmsScale1,MIN(AVrmsScale_2) AS AVrmsScale2,MIN(BVrmsScale_0) AS BVrmsScale0,MIN(BVrmsScale_1) AS BVrmsScale1,MIN(BVrmsScale_2) AS BVrmsScale2,MIN(CVrmsScale_0) AS CVrmsScale0,MIN(CVrmsScale_1) AS CVrmsScale1,MIN(CVrmsScale_2) AS CVrmsScale2,MIN(AIrmsScale) AS A_IrmsScale,MIN(BIrmsScale) AS B_IrmsScale,MIN(CIrmsScale) AS C_IrmsScale,MIN(AVAG_0) AS AVAG0,MIN(AVAG_1) AS AVAG1,MIN(AVAG_2) AS AVAG2,MIN(BVAG_0) AS BVAG0,MIN(BVAG_1) AS BVAG1,MIN(BVAG_2) AS BVAG2,MIN(CVAG_0) AS CVAG0,MIN(CVAG_1) AS CVAG1,MIN(CVAG_2) AS CVAG2,MIN(VA_Scale) AS VAScale,MIN(SAGCYC) AS SAG_CYC,MIN(SAGLVL) AS SAG_LVL,MIN(VPEAK) AS V_PEAK" //15
                              };
		/// <summary>
		/// AVG version of the same layout, used when cbMean is checked.
		/// </summary>
		private string[] 
					AvgSubString={
									"AVG(CFDEN) AS 'CFDEN'", 
									"AVG(W_Scale) AS WScale",
									"AVG(AWG_0) AS AWG0,AVG(AWG_1) AS AWG1,AVG(AWG_2) AS AWG2,AVG(BWG_0) AS BWG0,AVG(BWG_1) AS BWG1 ,AVG(BWG_2) AS BWG2,AVG(CWG_0) AS CWG0,AVG(CWG_1) AS CWG1,AVG(CWG_2) AS CWG2",
									"AVG(AAPOS_0) AS AAPOS0,AVG(AAPOS_1) AS AAPOS1,AVG(AAPOS_2) AS AAPOS2,AVG(BAPOS_0) AS BAPOS0,AVG(BAPOS_1) AS BAPOS1,AVG(BAPOS_2) AS BAPOS2,AVG(CAPOS_0) AS CAPOS0,AVG(CAPOS_1) AS CAPOS1,AVG(CAPOS_2) AS CAPOS2",
									"AVG(APHCAL_0) AS APHCAL0,AVG(APHCAL_1) AS APHCAL1,AVG(APHCAL_2) AS APHCAL2,AVG(BPHCAL_0) AS BPHCAL0,AVG(BPHCAL_1) AS BPHCAL1,AVG(BPHCAL_2) AS BPHCAL2,AVG(CPHCAL_0) AS CPHCAL0,AVG(CPHCAL_1) AS CPHCAL1,AVG(CPHCAL_2) AS CPHCAL2",
                                    "AVG(AVrmsOS_0) AS AVrmsOS0,AVG(AVrmsOS_1) AS AVrmsOS1,AVG(AVrmsOS_2) AS AVrmsOS2,AVG(BVrmsOS_0) AS BVrmsOS0,AVG(BVrmsOS_1) AS BVrmsOS1,AVG(BVrmsOS_2) AS BVrmsOS2,AVG(CVrmsOS_0) AS CVrmsOS0,AVG(CVrmsOS_1) AS CVrmsOS1,AVG(CVrmsOS_2)AS CVrmsOS2 ",
 									"AVG(AIrmsOS) AS A_IrmsOS,AVG(BIrmsOS) AS B_IrmsOS,AVG(CIrmsOS) AS C_IrmsOS",
                                    "AVG(AVrmsScale_0) AS AVrmsScale0,AVG(AVrmsScale_1) AS AVrmsScale1,AVG(AVrmsScale_2) AS AVrmsScale2,AVG(BVrmsScale_0) AS BVrmsScale0,AVG(BVrmsScale_1) AS BVrmsScale1,AVG(BVrmsScale_2) AS BVrmsScale2,AVG(CVrmsScale_0) AS CVrmsScale0,AVG(CVrmsScale_1) AS CVrmsScale1,AVG(CVrmsScale_2) AS CVrmsScale2",
                                    "AVG(AIrmsScale) AS A_IrmsScale,AVG(BIrmsScale) AS B_IrmsScale,AVG(CIrmsScale) AS C_IrmsScale",
                                    "AVG(AVAG_0) AS AVAG0,AVG(AVAG_1) AS AVAG1,AVG(AVAG_2) AS AVAG2,AVG(BVAG_0) AS BVAG0,AVG(BVAG_1) AS BVAG1,AVG(BVAG_2) AS BVAG2,AVG(CVAG_0) AS CVAG0,AVG(CVAG_1) AS CVAG1,AVG(CVAG_2) AS CVAG2",
                                    "AVG(VA_Scale) AS VAScale",
                                    "AVG(SAGCYC) AS SAG_CYC",
                                    "AVG(SAGLVL) AS SAG_LVL",
                                    "AVG(VPEAK) AS V_PEAK ",
                                    "AVG(CFDEN) AS 'CFDEN',AVG(W_Scale) AS WScale,AVG(AWG_0) AS AWG0,AVG(AWG_1) AS AWG1,AVG(AWG_2) AS AWG2,AVG(BWG_0) AS BWG0,AVG(BWG_1) AS BWG1 ,AVG(BWG_2) AS BWG2,AVG(CWG_0) AS CWG0,AVG(CWG_1) AS CWG1,AVG(CWG_2) AS CWG2,AVG(AAPOS_0) AS AAPOS0,AVG(AAPOS_1) AS AAPOS1,AVG(AAPOS_2) AS AAPOS2,AVG(BAPOS_0) AS BAPOS0,AVG(BAPOS_1) AS BAPOS1,AVG(BAPOS_2) AS BAPOS2,AVG(CAPOS_0) AS CAPOS0,AVG(CAPOS_1) AS CAPOS1,AVG(CAPOS_2) AS CAPOS2,AVG(APHCAL_0) AS APHCAL0,AVG(APHCAL_1) AS APHCAL1,AVG(APHCAL_2) AS APHCAL2,AVG(BPHCAL_0) AS BPHCAL0,AVG(BPHCAL_1) AS BPHCAL1,AVG(BPHCAL_2) AS BPHCAL2,AVG(CPHCAL_0) AS CPHCAL0,AVG(CPHCAL_1) AS CPHCAL1,AVG(CPHCAL_2) AS CPHCAL2,AVG(AVrmsOS_0) AS AVrmsOS0,AVG(AVrmsOS_1) AS AVrmsOS1,AVG(AVrmsOS_2) AS AVrmsOS2,AVG(BVrmsOS_0) AS BVrmsOS0,AVG(BVrmsOS_1) AS BVrmsOS1,AVG(BVrmsOS_2) AS BVrmsOS2,AVG(CVrmsOS_0) AS CVrmsOS0,AVG(CVrmsOS_1) AS CVrmsOS1,AVG(CVrmsOS_2)AS CVrmsOS2 , AVG(AIrmsOS) AS A_IrmsOS,AVG(BIrmsOS) AS B_IrmsOS,AVG(CIrmsOS) AS C_IrmsOS,AVG(AVrmsScale_0) AS AVrmsScale0,AVG(AVrmsScale_1) AS AVrmsScale1,AVG(AVrmsScale_2) AS AVrmsScale2,AVG(BVrmsScale_0) AS BVrmsScale0,AVG(BVrmsScale_1) AS BVrmsScale1,AVG(BVrmsScale_2) AS BVrmsScale2,AVG(CVrmsScale_0) AS CVrmsScale0,AVG(CVrmsScale_1) AS CVrmsScale1,AVG(CVrmsScale_2) AS CVrmsScale2,AVG(AIrmsScale) AS A_IrmsScale,AVG(BIrmsScale) AS B_IrmsScale,AVG(CIrmsScale) AS C_IrmsScale,AVG(AVAG_0) AS AVAG0,AVG(AVAG_1) AS AVAG1,AVG(AVAG_2) AS AVAG2,AVG(BVAG_0) AS BVAG0,AVG(BVAG_1) AS BVAG1,AVG(BVAG_2) AS BVAG2,AVG(CVAG_0) AS CVAG0,AVG(CVAG_1) AS CVAG1,AVG(CVAG_2) AS CVAG2,AVG(VA_Scale) AS VAScale,AVG(SAGCYC) AS SAG_CYC,AVG(SAGLVL) AS SAG_LVL,AVG(VPEAK) AS V_PEAK"
								}; //15
		/// <summary>
		/// STDEV version of the same layout, used when cbStDev is checked.
		/// </summary>
		private string[] 
					StdevSubString={
                                       "STDEV(CFDEN) AS 'CFDEN'", 
									   "STDEV(W_Scale) AS WScale",
									   "STDEV(AWG_0) AS AWG0,STDEV(AWG_1) AS AWG1,STDEV(AWG_2) AS AWG2,STDEV(BWG_0) AS BWG0,STDEV(BWG_1) AS BWG1 ,STDEV(BWG_2) AS BWG2,STDEV(CWG_0) AS CWG0,STDEV(CWG_1) AS CWG1,STDEV(CWG_2) AS CWG2",
 							     	   "STDEV(AAPOS_0) AS AAPOS0,STDEV(AAPOS_1) AS AAPOS1,STDEV(AAPOS_2) AS AAPOS2,STDEV(BAPOS_0) AS BAPOS0,STDEV(BAPOS_1) AS BAPOS1,STDEV(BAPOS_2) AS BAPOS2,STDEV(CAPOS_0) AS CAPOS0,STDEV(CAPOS_1) AS CAPOS1,STDEV(CAPOS_2) AS CAPOS2",
							     	   "STDEV(APHCAL_0) AS APHCAL0,STDEV(APHCAL_1) AS APHCAL1,STDEV(APHCAL_2) AS APHCAL2,STDEV(BPHCAL_0) AS BPHCAL0,STDEV(BPHCAL_1) AS BPHCAL1,STDEV(BPHCAL_2) AS BPHCAL2,STDEV(CPHCAL_0) AS CPHCAL0,STDEV(CPHCAL_1) AS CPHCAL1,STDEV(CPHCAL_2) AS CPHCAL2",
                                       "STDEV(AVrmsOS_0) AS AVrmsOS0,STDEV(AVrmsOS_1) AS AVrmsOS1,STDEV(AVrmsOS_2) AS AVrmsOS2,STDEV(BVrmsOS_0) AS BVrmsOS0,STDEV(BVrmsOS_1) AS BVrmsOS1,STDEV(BVrmsOS_2) AS BVrmsOS2,STDEV(CVrmsOS_0) AS CVrmsOS0,STDEV(CVrmsOS_1) AS CVrmsOS1,STDEV(CVrmsOS_2)AS CVrmsOS2 ",
 								       "STDEV(AIrmsOS) AS A_IrmsOS,STDEV(BIrmsOS) AS B_IrmsOS,STDEV(CIrmsOS) AS C_IrmsOS",
                                       "STDEV(AVrmsScale_0) AS AVrmsScale0,STDEV(AVrmsScale_1) AS AVrmsScale1,STDEV(AVrmsScale_2) AS AVrmsScale2,STDEV(BVrmsScale_0) AS BVrmsScale0,STDEV(BVrmsScale_1) AS BVrmsScale1,STDEV(BVrmsScale_2) AS BVrmsScale2,STDEV(CVrmsScale_0) AS CVrmsScale0,STDEV(CVrmsScale_1) AS CVrmsScale1,STDEV(CVrmsScale_2) AS CVrmsScale2",
                                       "STDEV(AIrmsScale) AS A_IrmsScale,STDEV(BIrmsScale) AS B_IrmsScale,STDEV(CIrmsScale) AS C_IrmsScale",
                                       "STDEV(AVAG_0) AS AVAG0,STDEV(AVAG_1) AS AVAG1,STDEV(AVAG_2) AS AVAG2,STDEV(BVAG_0) AS BVAG0,STDEV(BVAG_1) AS BVAG1,STDEV(BVAG_2) AS BVAG2,STDEV(CVAG_0) AS CVAG0,STDEV(CVAG_1) AS CVAG1,STDEV(CVAG_2) AS CVAG2",
                                       "STDEV(VA_Scale) AS VAScale",
                                       "STDEV(SAGCYC) AS SAG_CYC",
									   "STDEV(SAGLVL) AS SAG_LVL",
									   "STDEV(VPEAK) AS V_PEAK ",
                                       "STDEV(CFDEN) AS 'CFDEN',STDEV(W_Scale) AS WScale,STDEV(AWG_0) AS AWG0,STDEV(AWG_1) AS AWG1,STDEV(AWG_2) AS AWG2,STDEV(BWG_0) AS BWG0,STDEV(BWG_1) AS BWG1 ,STDEV(BWG_2) AS BWG2,STDEV(CWG_0) AS CWG0,STDEV(CWG_1) AS CWG1,STDEV(CWG_2) AS CWG2,STDEV(AAPOS_0) AS AAPOS0,STDEV(AAPOS_1) AS AAPOS1,STDEV(AAPOS_2) AS AAPOS2,STDEV(BAPOS_0) AS BAPOS0,STDEV(BAPOS_1) AS BAPOS1,STDEV(BAPOS_2) AS BAPOS2,STDEV(CAPOS_0) AS CAPOS0,STDEV(CAPOS_1) AS CAPOS1,STDEV(CAPOS_2) AS CAPOS2,STDEV(APHCAL_0) AS APHCAL0,STDEV(APHCAL_1) AS APHCAL1,STDEV(APHCAL_2) AS APHCAL2,STDEV(BPHCAL_0) AS BPHCAL0,STDEV(BPHCAL_1) AS BPHCAL1,STDEV(BPHCAL_2) AS BPHCAL2,STDEV(CPHCAL_0) AS CPHCAL0,STDEV(CPHCAL_1) AS CPHCAL1,STDEV(CPHCAL_2) AS CPHCAL2,STDEV(AVrmsOS_0) AS AVrmsOS0,STDEV(AVrmsOS_1) AS AVrmsOS1,STDEV(AVrmsOS_2) AS AVrmsOS2,STDEV(BVrmsOS_0) AS BVrmsOS0,STDEV(BVrmsOS_1) AS BVrmsOS1,STDEV(BVrmsOS_2) AS BVrmsOS2,STDEV(CVrmsOS_0) AS CVrmsOS0,STDEV(CVrmsOS_1) AS CVrmsOS1,STDEV(CVrmsOS_2)AS CVrmsOS2 , STDEV(AIrmsOS) AS A_IrmsOS,STDEV(BIrmsOS) AS B_IrmsOS,STDEV(CIrmsOS) AS C_IrmsOS,STDEV(AVrmsScale_0) AS AVrmsScale0,STDEV(AVrmsScale_1) AS AVrmsScale1,STDEV(AVrmsScale_2) AS AVrmsScale2,STDEV(BVrmsScale_0) AS BVrmsScale0,STDEV(BVrmsScale_1) AS BVrmsScale1,STDEV(BVrmsScale_2) AS BVrmsScale2,STDEV(CVrmsScale_0) AS CVrmsScale0,STDEV(CVrmsScale_1) AS CVrmsScale1,STDEV(CVrmsScale_2) AS CVrmsScale2,STDEV(AIrmsScale) AS A_IrmsScale,STDEV(BIrmsScale) AS B_IrmsScale,STDEV(CIrmsScale) AS C_IrmsScale,STDEV(AVAG_0) AS AVAG0,STDEV(AVAG_1) AS AVAG1,STDEV(AVAG_2) AS AVAG2,STDEV(BVAG_0) AS BVAG0,STDEV(BVAG_1) AS BVAG1,STDEV(BVAG_2) AS BVAG2,STDEV(CVAG_0) AS CVAG0,STDEV(CVAG_1) AS CVAG1,STDEV(CVAG_2) AS CVAG2,STDEV(VA_Scale) AS VAScale,STDEV(SAGCYC) AS SAG_CYC,STDEV(SAGLVL) AS SAG_LVL,STDEV(VPEAK) AS V_PEAK"
								}; //15
		
		/// <summary>
		/// Only the controls are built here. Load fills the week and year lists, sets the defaults
		/// and wires the remaining handlers, so nothing reacts to selection changes until the form
		/// has loaded.
		/// </summary>
		public StatisticalOverviewDlgBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.clbCalibrationResults = new System.Windows.Forms.CheckedListBox();
            this.gbWeeklySelection = new System.Windows.Forms.GroupBox();
            this.cbEndYear = new System.Windows.Forms.ComboBox();
            this.cbEndWeek = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cbStartYear = new System.Windows.Forms.ComboBox();
            this.cbStartWeek = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbManufacturer = new System.Windows.Forms.ComboBox();
            this.cbStDev = new System.Windows.Forms.CheckBox();
            this.cbMin = new System.Windows.Forms.CheckBox();
            this.cbMax = new System.Windows.Forms.CheckBox();
            this.cbMean = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbUnits = new System.Windows.Forms.ListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbPulseTestingResults = new System.Windows.Forms.RadioButton();
            this.rbCalibrationResults = new System.Windows.Forms.RadioButton();
            this.rbSelectAll = new System.Windows.Forms.RadioButton();
            this.rbClearAll = new System.Windows.Forms.RadioButton();
            this.gbCalibration = new System.Windows.Forms.GroupBox();
            this.btnShowResults = new System.Windows.Forms.Button();
            this.rbFailed = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbPassed = new System.Windows.Forms.RadioButton();
            this.btnExportData = new System.Windows.Forms.Button();
            this.gEx0 = new GridExSource.GridEx();
            this.gEx1 = new GridExSource.GridEx();
            this.gEx2 = new GridExSource.GridEx();
            this.gEx3 = new GridExSource.GridEx();
            this.gbWeeklySelection.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbCalibration.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gEx0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gEx3)).BeginInit();
            this.SuspendLayout();
            // 
            // clbCalibrationResults
            // 
            this.clbCalibrationResults.CheckOnClick = true;
            this.clbCalibrationResults.Items.AddRange(new object[] {
            "CFDEN",
            "W_Scale",
            "WG",
            "POS",
            "PHCAL",
            "VrmsOS",
            "IrmsOS",
            "VrmsScale",
            "IrmsScale",
            "VAG",
            "VA_Scale",
            "SAGCYC",
            "SAGLVL",
            "VPEAK"});
            this.clbCalibrationResults.Location = new System.Drawing.Point(8, 32);
            this.clbCalibrationResults.MultiColumn = true;
            this.clbCalibrationResults.Name = "clbCalibrationResults";
            this.clbCalibrationResults.Size = new System.Drawing.Size(120, 124);
            this.clbCalibrationResults.TabIndex = 11;
            // 
            // gbWeeklySelection
            // 
            this.gbWeeklySelection.Controls.Add(this.cbEndYear);
            this.gbWeeklySelection.Controls.Add(this.cbEndWeek);
            this.gbWeeklySelection.Controls.Add(this.label7);
            this.gbWeeklySelection.Controls.Add(this.label8);
            this.gbWeeklySelection.Controls.Add(this.label9);
            this.gbWeeklySelection.Controls.Add(this.label10);
            this.gbWeeklySelection.Controls.Add(this.cbStartYear);
            this.gbWeeklySelection.Controls.Add(this.cbStartWeek);
            this.gbWeeklySelection.Controls.Add(this.label11);
            this.gbWeeklySelection.Controls.Add(this.label12);
            this.gbWeeklySelection.Location = new System.Drawing.Point(8, 40);
            this.gbWeeklySelection.Name = "gbWeeklySelection";
            this.gbWeeklySelection.Size = new System.Drawing.Size(344, 120);
            this.gbWeeklySelection.TabIndex = 43;
            this.gbWeeklySelection.TabStop = false;
            this.gbWeeklySelection.Text = "Selection By Week And Year";
            // 
            // cbEndYear
            // 
            this.cbEndYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndYear.ItemHeight = 13;
            this.cbEndYear.Location = new System.Drawing.Point(220, 85);
            this.cbEndYear.Name = "cbEndYear";
            this.cbEndYear.Size = new System.Drawing.Size(121, 21);
            this.cbEndYear.TabIndex = 33;
            // 
            // cbEndWeek
            // 
            this.cbEndWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndWeek.ItemHeight = 13;
            this.cbEndWeek.Location = new System.Drawing.Point(92, 85);
            this.cbEndWeek.Name = "cbEndWeek";
            this.cbEndWeek.Size = new System.Drawing.Size(121, 21);
            this.cbEndWeek.TabIndex = 32;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(256, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 16);
            this.label7.TabIndex = 31;
            this.label7.Text = "Year";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(256, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 16);
            this.label8.TabIndex = 30;
            this.label8.Text = "Year";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(128, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 16);
            this.label9.TabIndex = 29;
            this.label9.Text = "Week";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(128, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(44, 16);
            this.label10.TabIndex = 28;
            this.label10.Text = "Week";
            // 
            // cbStartYear
            // 
            this.cbStartYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartYear.ItemHeight = 13;
            this.cbStartYear.Location = new System.Drawing.Point(220, 29);
            this.cbStartYear.Name = "cbStartYear";
            this.cbStartYear.Size = new System.Drawing.Size(121, 21);
            this.cbStartYear.TabIndex = 27;
            // 
            // cbStartWeek
            // 
            this.cbStartWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartWeek.ItemHeight = 13;
            this.cbStartWeek.Location = new System.Drawing.Point(92, 29);
            this.cbStartWeek.MaxDropDownItems = 12;
            this.cbStartWeek.Name = "cbStartWeek";
            this.cbStartWeek.Size = new System.Drawing.Size(121, 21);
            this.cbStartWeek.TabIndex = 26;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(28, 85);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 23);
            this.label11.TabIndex = 25;
            this.label11.Text = "End Date :";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(28, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 23);
            this.label12.TabIndex = 24;
            this.label12.Text = "Start Date :";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbManufacturer);
            this.groupBox1.Location = new System.Drawing.Point(496, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(144, 64);
            this.groupBox1.TabIndex = 44;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selection By Manufacturer";
            // 
            // cbManufacturer
            // 
            this.cbManufacturer.Items.AddRange(new object[] {
            "Dordatro",
            "Dorsaro"});
            this.cbManufacturer.Location = new System.Drawing.Point(8, 32);
            this.cbManufacturer.Name = "cbManufacturer";
            this.cbManufacturer.Size = new System.Drawing.Size(121, 21);
            this.cbManufacturer.TabIndex = 70;
            this.cbManufacturer.Text = "Dordatro";
            // 
            // cbStDev
            // 
            this.cbStDev.Checked = true;
            this.cbStDev.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbStDev.Location = new System.Drawing.Point(223, 168);
            this.cbStDev.Name = "cbStDev";
            this.cbStDev.Size = new System.Drawing.Size(64, 24);
            this.cbStDev.TabIndex = 48;
            this.cbStDev.Text = "STDEV";
            // 
            // cbMin
            // 
            this.cbMin.Checked = true;
            this.cbMin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMin.Location = new System.Drawing.Point(16, 168);
            this.cbMin.Name = "cbMin";
            this.cbMin.Size = new System.Drawing.Size(64, 24);
            this.cbMin.TabIndex = 46;
            this.cbMin.Text = "MIN";
            // 
            // cbMax
            // 
            this.cbMax.Checked = true;
            this.cbMax.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMax.Location = new System.Drawing.Point(154, 168);
            this.cbMax.Name = "cbMax";
            this.cbMax.Size = new System.Drawing.Size(64, 24);
            this.cbMax.TabIndex = 45;
            this.cbMax.Text = "MAX";
            // 
            // cbMean
            // 
            this.cbMean.Checked = true;
            this.cbMean.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMean.Location = new System.Drawing.Point(85, 168);
            this.cbMean.Name = "cbMean";
            this.cbMean.Size = new System.Drawing.Size(64, 24);
            this.cbMean.TabIndex = 49;
            this.cbMean.Text = "AVG";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbUnits);
            this.groupBox2.Location = new System.Drawing.Point(368, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(120, 168);
            this.groupBox2.TabIndex = 50;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Selection By Unit";
            // 
            // lbUnits
            // 
            this.lbUnits.Location = new System.Drawing.Point(8, 24);
            this.lbUnits.Name = "lbUnits";
            this.lbUnits.Size = new System.Drawing.Size(104, 121);
            this.lbUnits.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbPulseTestingResults);
            this.groupBox3.Controls.Add(this.rbCalibrationResults);
            this.groupBox3.Location = new System.Drawing.Point(8, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(320, 40);
            this.groupBox3.TabIndex = 53;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Results Type";
            // 
            // rbPulseTestingResults
            // 
            this.rbPulseTestingResults.Location = new System.Drawing.Point(176, 12);
            this.rbPulseTestingResults.Name = "rbPulseTestingResults";
            this.rbPulseTestingResults.Size = new System.Drawing.Size(136, 24);
            this.rbPulseTestingResults.TabIndex = 1;
            this.rbPulseTestingResults.Text = "Pulse Testing Results";
            this.rbPulseTestingResults.CheckedChanged += new System.EventHandler(this.rbPulseTestingResults_CheckedChanged);
            // 
            // rbCalibrationResults
            // 
            this.rbCalibrationResults.Checked = true;
            this.rbCalibrationResults.Location = new System.Drawing.Point(16, 16);
            this.rbCalibrationResults.Name = "rbCalibrationResults";
            this.rbCalibrationResults.Size = new System.Drawing.Size(136, 16);
            this.rbCalibrationResults.TabIndex = 0;
            this.rbCalibrationResults.TabStop = true;
            this.rbCalibrationResults.Text = "Calibration Results";
            this.rbCalibrationResults.CheckedChanged += new System.EventHandler(this.rbCalibrationResults_CheckedChanged);
            // 
            // rbSelectAll
            // 
            this.rbSelectAll.Checked = true;
            this.rbSelectAll.Location = new System.Drawing.Point(16, 160);
            this.rbSelectAll.Name = "rbSelectAll";
            this.rbSelectAll.TabIndex = 54;
            this.rbSelectAll.TabStop = true;
            this.rbSelectAll.Text = "Select All";
            this.rbSelectAll.Click += new System.EventHandler(this.rbSelectAll_Click);
            // 
            // rbClearAll
            // 
            this.rbClearAll.Location = new System.Drawing.Point(16, 184);
            this.rbClearAll.Name = "rbClearAll";
            this.rbClearAll.TabIndex = 55;
            this.rbClearAll.Text = "Clear All";
            this.rbClearAll.Click += new System.EventHandler(this.rbClearAll_Click);
            // 
            // gbCalibration
            // 
            this.gbCalibration.Controls.Add(this.clbCalibrationResults);
            this.gbCalibration.Controls.Add(this.rbSelectAll);
            this.gbCalibration.Controls.Add(this.rbClearAll);
            this.gbCalibration.Location = new System.Drawing.Point(648, 8);
            this.gbCalibration.Name = "gbCalibration";
            this.gbCalibration.Size = new System.Drawing.Size(152, 216);
            this.gbCalibration.TabIndex = 59;
            this.gbCalibration.TabStop = false;
            this.gbCalibration.Text = "Selection By Calibration Coefficients";
            // 
            // btnShowResults
            // 
            this.btnShowResults.BackColor = System.Drawing.SystemColors.Control;
            this.btnShowResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)), true);
            this.btnShowResults.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnShowResults.Location = new System.Drawing.Point(312, 192);
            this.btnShowResults.Name = "btnShowResults";
            this.btnShowResults.Size = new System.Drawing.Size(128, 32);
            this.btnShowResults.TabIndex = 63;
            this.btnShowResults.Text = "Show Results";
            this.btnShowResults.Click += new System.EventHandler(this.btnShowResults_Click);
            // 
            // rbFailed
            // 
            this.rbFailed.Location = new System.Drawing.Point(16, 56);
            this.rbFailed.Name = "rbFailed";
            this.rbFailed.Size = new System.Drawing.Size(64, 16);
            this.rbFailed.TabIndex = 69;
            this.rbFailed.Text = "Failed";
            this.rbFailed.CheckedChanged += new System.EventHandler(this.rbFailed_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbPassed);
            this.groupBox4.Controls.Add(this.rbFailed);
            this.groupBox4.Location = new System.Drawing.Point(496, 88);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(144, 88);
            this.groupBox4.TabIndex = 70;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Passed/Failed Selection";
            // 
            // rbPassed
            // 
            this.rbPassed.Checked = true;
            this.rbPassed.Location = new System.Drawing.Point(16, 24);
            this.rbPassed.Name = "rbPassed";
            this.rbPassed.TabIndex = 70;
            this.rbPassed.TabStop = true;
            this.rbPassed.Text = "Passed";
            this.rbPassed.CheckedChanged += new System.EventHandler(this.rbPassed_CheckedChanged);
            // 
            // btnExportData
            // 
            this.btnExportData.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnExportData.Location = new System.Drawing.Point(480, 192);
            this.btnExportData.Name = "btnExportData";
            this.btnExportData.Size = new System.Drawing.Size(128, 32);
            this.btnExportData.TabIndex = 71;
            this.btnExportData.Text = "Export Data";
            this.btnExportData.Click += new System.EventHandler(this.btnExportData_Click);
            // 
            // gEx0
            // 
            this.gEx0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gEx0.AutoSearch = false;
            this.gEx0.AutoSize = true;
            this.gEx0.CurrentStyleIndex = -1;
            this.gEx0.DataMember = "";
            this.gEx0.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.gEx0.Location = new System.Drawing.Point(8, 232);
            this.gEx0.Name = "gEx0";
            this.gEx0.ReadOnly = true;
            this.gEx0.RowSelect = true;
            this.gEx0.Size = new System.Drawing.Size(688, 88);
            this.gEx0.TabIndex = 72;
            this.gEx0.UseGridParentStyle = false;
            this.gEx0.HeaderClicked += new GridExSource.HeaderEventHandler(this.gEx0_HeaderClicked);
            // 
            // gEx1
            // 
            this.gEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gEx1.AutoSearch = false;
            this.gEx1.AutoSize = true;
            this.gEx1.CurrentStyleIndex = -1;
            this.gEx1.DataMember = "";
            this.gEx1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.gEx1.Location = new System.Drawing.Point(8, 328);
            this.gEx1.Name = "gEx1";
            this.gEx1.ReadOnly = true;
            this.gEx1.RowSelect = true;
            this.gEx1.Size = new System.Drawing.Size(688, 88);
            this.gEx1.TabIndex = 73;
            this.gEx1.UseGridParentStyle = false;
            this.gEx1.HeaderClicked += new GridExSource.HeaderEventHandler(this.gEx1_HeaderClicked);
            // 
            // gEx2
            // 
            this.gEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gEx2.AutoSearch = false;
            this.gEx2.AutoSize = true;
            this.gEx2.CurrentStyleIndex = -1;
            this.gEx2.DataMember = "";
            this.gEx2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.gEx2.Location = new System.Drawing.Point(8, 424);
            this.gEx2.Name = "gEx2";
            this.gEx2.ReadOnly = true;
            this.gEx2.RowSelect = true;
            this.gEx2.Size = new System.Drawing.Size(688, 88);
            this.gEx2.TabIndex = 74;
            this.gEx2.UseGridParentStyle = false;
            this.gEx2.HeaderClicked += new GridExSource.HeaderEventHandler(this.gEx2_HeaderClicked);
            // 
            // gEx3
            // 
            this.gEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gEx3.AutoSearch = false;
            this.gEx3.AutoSize = true;
            this.gEx3.CurrentStyleIndex = -1;
            this.gEx3.DataMember = "";
            this.gEx3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.gEx3.Location = new System.Drawing.Point(8, 520);
            this.gEx3.Name = "gEx3";
            this.gEx3.ReadOnly = true;
            this.gEx3.RowSelect = true;
            this.gEx3.Size = new System.Drawing.Size(688, 88);
            this.gEx3.TabIndex = 75;
            this.gEx3.UseGridParentStyle = false;
            this.gEx3.HeaderClicked += new GridExSource.HeaderEventHandler(this.gEx3_HeaderClicked);
            // 
            // StatisticalOverviewDlgBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(808, 646);
            this.Controls.Add(this.gEx3);
            this.Controls.Add(this.gEx2);
            this.Controls.Add(this.gEx1);
            this.Controls.Add(this.gEx0);
            this.Controls.Add(this.btnExportData);
            this.Controls.Add(this.btnShowResults);
            this.Controls.Add(this.gbCalibration);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cbMean);
            this.Controls.Add(this.cbStDev);
            this.Controls.Add(this.cbMin);
            this.Controls.Add(this.cbMax);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbWeeklySelection);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "StatisticalOverviewDlgBox";
            this.Text = " Statistical Overview Tool";
            this.Load += new System.EventHandler(this.StatisticalOverviewDlgBox_Load);
            this.gbWeeklySelection.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.gbCalibration.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gEx0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gEx3)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Builds the statistic and grid lists. It only appends, so a second call without clearing
		/// would leave eight entries in each list; Show Results clears them first. The third
		/// constructor argument is the key matched by the switch in MetersDisplay, so "min", "avg",
		/// "max" and "stDev" must keep their exact spelling.
		/// </summary>
		public void SetUpArrayLists()
		{

			ResultTypeSelection rtsm = new ResultTypeSelection(cbMin,MinSubString,"min");
			ResultTypeSelection rtsv = new ResultTypeSelection(cbMean,AvgSubString,"avg");
			ResultTypeSelection rtsx = new ResultTypeSelection(cbMax,MaxSubString,"max");
			ResultTypeSelection rtss = new ResultTypeSelection(cbStDev,StdevSubString,"stDev");
			MyCheckBoxList.Add(rtsm);
			MyCheckBoxList.Add(rtsv);
			MyCheckBoxList.Add(rtsx);
			MyCheckBoxList.Add(rtss);
			MyDataGridList.Add(gEx0);
			MyDataGridList.Add(gEx1);
			MyDataGridList.Add(gEx2);
			MyDataGridList.Add(gEx3);
			
		}
		private void SetUpHeadersHashtable()
		{
			// The key keeps its single quotes because the CFDEN alias is written quoted in the SQL
			// arrays, and the grid column is looked up by that exact name.
			Headers.Add("'CFDEN'","CFDEN");
			Headers.Add("WScale","W_Scale");
			Headers.Add("AWG0","AWG_0");
			Headers.Add("AWG1","AWG_1");
			Headers.Add("AWG2","AWG_2");
			Headers.Add("BWG0","BWG_0");
			Headers.Add("BWG1","BWG_1");
			Headers.Add("BWG2","BWG_2");
			Headers.Add("CWG0","CWG_0");
			Headers.Add("CWG1","CWG_1");
			Headers.Add("CWG2","CWG_2");
			Headers.Add("AAPOS0","AAPOS_0");
			Headers.Add("AAPOS1","AAPOS_1");
			Headers.Add("AAPOS2","AAPOS_2");
			Headers.Add("BAPOS0","BAPOS_0");
			Headers.Add("BAPOS1","BAPOS_1");
			Headers.Add("BAPOS2","BAPOS_2");
			Headers.Add("CAPOS0","CAPOS_0");
			Headers.Add("CAPOS1","CAPOS_1");
			Headers.Add("CAPOS2","CAPOS_2");
			Headers.Add("APHCAL0","APHCAL_0");
			Headers.Add("APHCAL1","APHCAL_1");
			Headers.Add("APHCAL2","APHCAL_2");
			Headers.Add("BPHCAL0","BPHCAL_0");
			Headers.Add("BPHCAL1","BPHCAL_1");
			Headers.Add("BPHCAL2","BPHCAL_2");
			Headers.Add("CPHCAL0","CPHCAL_0");
			Headers.Add("CPHCAL1","CPHCAL_1");
			Headers.Add("CPHCAL2","CPHCAL_2");
			Headers.Add("AVrmsOS0","AVrmsOS_0");
			Headers.Add("AVrmsOS1","AVrmsOS_1");
			Headers.Add("AVrmsOS2","AVrmsOS_2");
			Headers.Add("BVrmsOS0","BVrmsOS_0");
			Headers.Add("BVrmsOS1","BVrmsOS_1");
			Headers.Add("BVrmsOS2","BVrmsOS_2");
			Headers.Add("CVrmsOS0","CVrmsOS_0");
			Headers.Add("CVrmsOS1","CVrmsOS_1");
			Headers.Add("CVrmsOS2","CVrmsOS_2");
			Headers.Add("A_IrmsOS","AIrmsOS");
			Headers.Add("B_IrmsOS","BIrmsOS");
			Headers.Add("C_IrmsOS","CIrmsOS");
			Headers.Add("AVrmsScale0","AVrmsScale_0");
			Headers.Add("AVrmsScale1","AVrmsScale_1");
			Headers.Add("AVrmsScale2","AVrmsScale_2");
			Headers.Add("BVrmsScale0","BVrmsScale_0");
			Headers.Add("BVrmsScale1","BVrmsScale_1");
			Headers.Add("BVrmsScale2","BVrmsScale_2");
			Headers.Add("CVrmsScale0","CVrmsScale_0");
			Headers.Add("CVrmsScale1","CVrmsScale_1");
			Headers.Add("CVrmsScale2","CVrmsScale_2");
			Headers.Add("A_IrmsScale","AIrmsScale");
			Headers.Add("B_IrmsScale","BIrmsScale");
			Headers.Add("C_IrmsScale","CIrmsScale");
			Headers.Add("AVAG0","AVAG_0");
			Headers.Add("AVAG1","AVAG_1");
			Headers.Add("AVAG2","AVAG_2");
			Headers.Add("BVAG0","BVAG_0");
			Headers.Add("BVAG1","BVAG_1");
			Headers.Add("BVAG2","BVAG_2");
			Headers.Add("CVAG0","CVAG_0");
			Headers.Add("CVAG1","CVAG_1");
			Headers.Add("CVAG2","CVAG_2");
			Headers.Add("VAScale","VA_Scale");
			Headers.Add("SAG_CYC","SAGCYC");
			Headers.Add("SAG_LVL","SAGLVL");
			Headers.Add("V_PEAK","VPEAK");
			// Used in pulse mode, where the only statistic column is the percentage-error
			// aggregate.
			Headers.Add("Percentage_Error","PercentageError");
		}
		/// <summary>
		/// Expects a code already in quotes, such as the StrManufacturer value "'02'", which gives
		/// " and mid(UnitSerialNumber,1,2) ='02'". The result starts with "and", so it must follow
		/// the WHERE clause from CreateWeekSelectionText.
		/// </summary>
		public string CreateManufacturerSelection(string manufacturer)
		{
			return " and mid(UnitSerialNumber,1,2) ="+ manufacturer;
		}
		
		public string CreateWeekSelectionText()	
		{
			string sqlSelection="";
			// A unit chosen in lbUnits replaces the date range entirely, and UnitSelected records
			// which form the clause took.
			if(lbUnits.SelectedItems.Count>0)
			{
				sqlSelection = "where UnitSerialNumber='"+lbUnits.Text+"'";
				UnitSelected = true;
			}
			else
			{
				UnitSelected = false;
				string startWk = cbStartWeek.Text;
				string endWk = cbEndWeek.Text;
				string startYr = cbStartYear.Text;
				string endYr = cbEndYear.Text;
                int start = Convert.ToInt32(cbStartYear.Text);
                int end = Convert.ToInt32(cbEndYear.Text);
				// The range compares two-character substrings of the serial number as text:
				// characters 5-6 against the year and 3-4 against the week. This matches numeric
				// order only because the combo values are zero-padded to two digits, so "06" <
				// "10" as text just as 6 < 10.
				if(start<end)
				{
					// Example: from week 40 of year 07 to week 05 of year 09, a serial matches in
					// three cases: its year is 08; its year is 07 with week 40 or later; or its
					// year is 09 with week 05 or earlier.
					sqlSelection = "where ((mid(UnitSerialNumber,"+5+",2) > '"+startYr+"' and mid(UnitSerialNumber,"+5+",2) <'"+endYr+
										   "') or (mid(UnitSerialNumber,"+5+",2) = '"+startYr+"' and mid(UnitSerialNumber,"+3+",2)>='"+startWk+
										   "') or (mid(UnitSerialNumber,"+5+",2)='"+endYr+"' and mid(UnitSerialNumber,"+3 +",2)<='"+endWk+"'))";
				}
			
				// With a single year, both substrings must fall inside their ranges; weeks 10 to
				// 12 of year 08 keep weeks 10, 11 and 12 of that year only. If the start year is
				// after the end year, neither branch runs and an empty string is returned; the
				// date handlers test that order before they reach this method.
				if(start==end)
				{
					sqlSelection = "where ((mid(UnitSerialNumber,"+5+",2) between '"+startYr+"' and '"+
										   endYr+"') and (mid(UnitSerialNumber,"+3+",2) between '"+startWk+"' and '"+endWk+"'))";
				}
			}
			return sqlSelection;
		}

		/// <summary>
		/// Lists the distinct serial numbers that match the current range or unit, manufacturer and
		/// pass/fail choice. If a unit is still selected on entry, the week clause narrows the list
		/// to that one unit, which is why the date and manufacturer handlers clear the selection
		/// first.
		/// </summary>
		private void PopulateUnitsListBox()
		{	
			// Any failure, such as a query error, is swallowed, and the dialog keeps running with
			// the list it had.
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				string sqlManufacturer = CreateManufacturerSelection(StrManufacturer);
				string sqlSelection = CreateWeekSelectionText(); 
				string sql = "Select distinct UnitSerialNumber from "+SourceTable+sqlSelection+sqlManufacturer+ " AND UnitSerialNumber IN (Select UnitSerialNumber from "+ParametersTable+PassedFailed+")";
				DataTable dt = new DataTable(); 
				dt = DBResults.GetResults(sql);
				// Binding the new table replaces the previous items; the display column is taken
				// by name from the result's first column.
				lbUnits.DataSource = dt;
				lbUnits.DisplayMember = dt.Columns[0].ToString();
				// Binding can leave the first row selected; clearing it keeps later queries in
				// range mode until the user picks a unit.
				lbUnits.ClearSelected();
				Cursor.Current = Cursors.Default;
			}
			catch
			{
			}
		}

				/// <summary>
				/// Joins, in list order and separated by ", ", the entries of sqlSubText whose
				/// items are checked. Example with the MAX array: if only WG and VA_Scale are
				/// checked, the result is the nine MAX(...WG...) terms followed by ", MAX(VA_Scale)
				/// AS VAScale". With nothing checked it returns an empty string, a case Show
				/// Results refuses in calibration mode.
				/// </summary>
				public string CreateSubSql(string[] sqlSubText)
		{
			string ret = "";
			int counter=0;
			for(int m=0;m<clbCalibrationResults.Items.Count;m++)
			{
				if(clbCalibrationResults.GetItemChecked(m))
				{
					counter++;
					
					if(counter==1)
					{
						ret = ret + sqlSubText[m];
					}
					else
					{
						ret = ret + ", " + sqlSubText[m] ;
					}
				}
			}
			
			// When Select All is on, the loop's result is replaced by the array's last, combined
			// entry, which lists the same columns as checking every item.
			if(rbSelectAll.Checked)
			{
				ret = sqlSubText[sqlSubText.Length-1];
			}

			return ret;
		}
		/// <summary>
		/// Shows either the chosen unit or the serial range implied by the selection: manufacturer
		/// code, start week and start year followed by "0000", up to the same parts for the end
		/// followed by "9999". With code 01, start week 06 of year 09 and end week 10 of year 09,
		/// it reads "0106090000  And  0110099999".
		/// </summary>
		private void DataGridCaption(GridExSource.GridEx myDataGrid)
		{
			string unitInitial = MyManufacturer.HT[cbManufacturer.SelectedItem].ToString()+
				cbStartWeek.SelectedItem.ToString()+cbStartYear.SelectedItem.ToString()+"0000";
			string unitEnd = MyManufacturer.HT[cbManufacturer.SelectedItem].ToString()+
				cbEndWeek.SelectedItem.ToString()+cbEndYear.SelectedItem.ToString()+"9999";
			string caption = "";
			// Show Results calls this before it clears the unit selection, so the caption
			// describes the same filter the query used.
			if(lbUnits.SelectedItems.Count>0)
			{
				caption = "Unit: "+lbUnits.Text;
			}
			else
			{
				caption = "Units between: "+ unitInitial +"  And  "+ unitEnd;
			}
			myDataGrid.CaptionText= caption;
		}
		
		/// <summary>
		/// Order matters here. Defaults are written before the SelectedIndexChanged handlers are
		/// attached, so filling the combos triggers no list queries, and the single
		/// PopulateUnitsListBox call at the end loads the list once.
		/// </summary>
		private void StatisticalOverviewDlgBox_Load(object sender, System.EventArgs e)
		{
			//load week and year combobox
			// 53 weeks, as DefaultDate gives week 53 on the last day or two of a year.
			string[] weeks = new string[53];
			for(int m=0;m<weeks.Length;m++)
			{
				// "{0:0#}" pads to two digits, giving "01" to "53" to match the two-digit week
				// text inside serial numbers.
				weeks[m] = string.Format("{0:0#}",(m+1));
			}
			cbStartWeek.Items.AddRange(weeks);
			cbEndWeek.Items.AddRange(weeks);
			// Years run from "05" to the current year, the default below; a list that stopped at
			// "10" left the default unselected, and every date check threw.
			string[] years = new string[DateTime.Now.Year-2004];
			for(int m=0;m<years.Length;m++)
			{
				// Same padding: index 0 gives "05", so the list runs from that year up to the
				// current year's last two digits.
				years[m] = string.Format("{0:0#}",(m+5));
			}
			cbStartYear.Items.AddRange(years);
			cbEndYear.Items.AddRange(years);
			string defaultDate = DefaultDate();
			// DefaultDate returns four characters, week then year; the text must equal a list item
			// for these DropDownList combos to select it.
			cbStartWeek.Text = defaultDate.Substring(0,2);
			cbEndWeek.Text = defaultDate.Substring(0,2);
			cbStartYear.Text = defaultDate.Substring(2,2);
			cbEndYear.Text = defaultDate.Substring(2,2);

			// The code is wrapped in quotes once here, so every later filter can splice it
			// straight into SQL.
			StrManufacturer = "'"+ MyManufacturer.HT[cbManufacturer.SelectedItem.ToString()]+"'";
			// Export applies only to pulse results, so the button stays hidden until that mode is
			// chosen.
			btnExportData.Visible = false;
			SetUpHeadersHashtable();
			gEx0.Visible=false;
			gEx1.Visible=false;
			gEx2.Visible=false;
			gEx3.Visible=false;
			// This is set before the items are checked and before the ItemCheck handler is
			// attached below. If the handler were attached first, checking the items would clear
			// this radio button again.
			rbSelectAll.Checked = true;

			for(int m=0;m<clbCalibrationResults.Items.Count;m++)
			{
				clbCalibrationResults.SetItemChecked(m,true);
			}	
			clbCalibrationResults.ItemCheck+=new ItemCheckEventHandler(clbResults_ItemCheck);	
			cbStartWeek.SelectedIndexChanged+= new EventHandler(cbStartWeek_SelectedIndexChanged);
			cbEndWeek.SelectedIndexChanged+= new EventHandler(cbStartWeek_SelectedIndexChanged);
			cbEndYear.SelectedIndexChanged+= new EventHandler(cbStartWeek_SelectedIndexChanged);
			cbStartYear.SelectedIndexChanged+= new EventHandler(cbStartWeek_SelectedIndexChanged);
			cbManufacturer.SelectedIndexChanged+= new EventHandler(cbManufacturer_SelectedIndexChanged);
			PopulateUnitsListBox();
		}
		
		/// <summary>
		/// Counts weeks in blocks of seven days from the first day of the year: days 1 to 7 are
		/// week 1, and day 365 gives (364/7)+1 = 53. Example: day 41 gives 40/7 = 5, plus 1, so
		/// week 6, returned as "06" followed by the year's last two digits.
		/// </summary>
		private string DefaultDate()
		{
			string week = (((DateTime.Now.DayOfYear-1)/7)+1).ToString();
			string year = DateTime.Now.Year.ToString();
			string defaultDate = "";
			if(week.Length==1)
			{
				defaultDate = "0"+week+year.Substring(2,2);
			}
			else
			{
				defaultDate = week+year.Substring(2,2);
			}
			return defaultDate;
		}
		/// <summary>
		/// Builds a new table style with one text column per DataTable column and attaches it to
		/// the grid. The style is bound by the table's name, so the grid must hold no style with
		/// that name already; Show Results clears the styles before each call.
		/// </summary>
		private void FormatColumns(DataTable dt,GridExSource.GridEx dg)
		{
			DataGridTableStyle ts = new DataGridTableStyle();
			DataGridTextBoxColumn tbc;
			foreach(DataColumn dtc in dt.Columns)
			{
				tbc = new DataGridTextBoxColumn();
				tbc.MappingName=dtc.ColumnName;
			
				switch(dtc.ColumnName)
				{
					// The quotes from the SQL alias are dropped only in the header text; the
					// mapping name keeps them, and MetersDisplay looks the column up by that name.
					case "'CFDEN'":
						tbc.HeaderText= "CFDEN";
						tbc.Width = 70;
						ts.GridColumnStyles.Add(tbc);
						break;
					case "Percentage_Error":
						tbc.HeaderText= "Percentage Error";
						tbc.Width = 100;
						// Thousands separator and three decimals, so 1234.5 shows as "1,234.500".
						tbc.Format = "###,##0.000";
						ts.GridColumnStyles.Add(tbc);
						break;
					case "PowerFactor":
						tbc.HeaderText= "Power Factor";
						tbc.Width = 80;
						ts.GridColumnStyles.Add(tbc);
						break;
					default:
						tbc.HeaderText= dtc.Caption;
						tbc.Width = 70;
						ts.GridColumnStyles.Add(tbc);
						break;
				}		
			}
			ts.MappingName=dt.TableName;
			dg.TableStyles.Add(ts);
		}
		
		/// <summary>
		/// Validates the inputs, then runs one aggregate query per checked statistic and fills the
		/// grids in order. Both buttons are disabled at the top, so each failed check enables them
		/// again before it returns.
		/// </summary>
		private void btnShowResults_Click(object sender, System.EventArgs e)
		{
			btnShowResults.Enabled=false;
			btnExportData.Enabled=false;
			Cursor.Current = Cursors.WaitCursor;

			// Dates are compared by year first, and by week only when the years match, so week 50
			// of 08 to week 02 of 09 is accepted.
			if(Convert.ToInt32(cbStartYear.SelectedItem.ToString())>Convert.ToInt32(cbEndYear.SelectedItem.ToString()))
			{
				MessageBox.Show("Start Date cannot be greater then End Date !");
				btnShowResults.Enabled=true;
				btnExportData.Enabled=true;
				return;
			}
			if(Convert.ToInt32(cbStartYear.SelectedItem.ToString())==Convert.ToInt32(cbEndYear.SelectedItem.ToString()))
			{
				if(Convert.ToInt32(cbStartWeek.SelectedItem.ToString())>Convert.ToInt32(cbEndWeek.SelectedItem.ToString()))
				{
					MessageBox.Show("Start Date cannot be greater then End Date !");
					btnShowResults.Enabled=true;
					btnExportData.Enabled=true;
					return;
				}
			}
			if(rbCalibrationResults.Checked)
			{
				if(clbCalibrationResults.CheckedItems.Count==0)
				{
					MessageBox.Show("Check a calibration parametar from the list !");
					btnShowResults.Enabled=true;
					btnExportData.Enabled=true;
					return;
				}
			}
			if(!cbMax.Checked && !cbMin.Checked && !cbMean.Checked && !cbStDev.Checked)
			{
				MessageBox.Show("Select something ! MIN, AVG, MAX or STDEV");
				btnShowResults.Enabled=true;
				btnExportData.Enabled=true;
				return;
			}
			string sqlManufacturer = CreateManufacturerSelection(StrManufacturer);
			string sqlSelection = CreateWeekSelectionText(); 
			string subString="";
			// These are reset on every run and set again only by the pulse branch, so a
			// calibration run after a pulse run does not keep the PowerFactor grouping.
			OtherColumn="";
			SqlEnding="";
			string sql = "";
			// Clearing before SetUpArrayLists keeps exactly four entries in each list.
			// GridAndSource is cleared so this run's grid indexes can be added again, since
			// Hashtable.Add throws on a key already present.
			MyCheckBoxList.Clear();
			MyDataGridList.Clear();
			GridAndSource.Clear();
			SetUpArrayLists();
			DataTable dtx;
			// Hides every grid first, so a grid used in the last run but not in this one stays
			// hidden.
			for(int m=0;m<MyDataGridList.Count;m++)
			{
				GridExSource.GridEx grid = (GridExSource.GridEx)MyDataGridList[m];
				grid.Visible = false;
			}
			// dgCounter counts only checked statistics, so grids fill up from gEx0. With MIN and
			// MAX checked, MIN goes to gEx0 and MAX to gEx1, and GridAndSource records 0 as "min"
			// and 1 as "max".
			int dgCounter=0;
			for(int m=0;m<MyCheckBoxList.Count;m++)
			{
				ResultTypeSelection rts = (ResultTypeSelection)MyCheckBoxList[m];
				
				if(rts.CB.Checked)
				{
					if(rbCalibrationResults.Checked)
					{
						subString = CreateSubSql(rts.SubString);
					}
					else if(rbPulseTestingResults.Checked)
					{
						// The aggregate name comes from the enum, so index 3 gives
						// "STDEV(PercentageError) AS Percentage_Error, PowerFactor". PowerFactor
						// is a plain column, and SqlEnding below groups by it.
						subString = ((CheckBoxSelection)m).ToString()+ "(PercentageError) AS Percentage_Error, PowerFactor";	
						OtherColumn=", PowerFactor";
						SqlEnding = " Group By PowerFactor";
					}
					// The first column is a constant, space-padded label under the header "*". The
					// LastUpdated subquery keeps only rows whose LastUpdated equals the latest
					// value for some unit, or for some unit and power factor in pulse mode.
					// Skeleton: "Select '      MIN' AS [*], MIN(CFDEN) AS 'CFDEN' from
					// CalibrationResults where ... and mid(UnitSerialNumber,1,2) ='02' AND
					// LastUpdated IN(...) AND UnitSerialNumber IN (...)".
					sql = "Select '      "+((CheckBoxSelection)m).ToString()+ "' AS [*], "+subString+" from"+SourceTable+sqlSelection+sqlManufacturer+" AND LastUpdated IN(Select MAX(LastUpdated) from"+SourceTable+"GROUP BY UnitSerialNumber"+OtherColumn+") AND UnitSerialNumber IN (Select UnitSerialNumber from "+ParametersTable+PassedFailed+")"+SqlEnding;
					dtx = DBResults.GetResults(sql);
					GridExSource.GridEx grid = (GridExSource.GridEx)MyDataGridList[dgCounter];
					
					grid.Visible = true;
					
					// Old styles are removed before rebinding, because FormatColumns adds a style
					// under the same table name and a duplicate mapping name would throw.
					for(int p=0;p<grid.TableStyles.Count;p++)
					{
						grid.TableStyles[p].GridColumnStyles.Clear();
					}
					grid.TableStyles.Clear();
					grid.DataSource=dtx;
					FormatColumns(dtx,grid);
					DataGridCaption(grid);
					GridAndSource.Add(dgCounter,rts.Selection);
					dgCounter++;
				}
			}
			// Clears the unit selection, so the next query, drill-down or export goes back to the
			// date range unless a unit is picked again. UnitSelected still reflects this run's
			// clause, so header clicks on grids built for one unit do nothing.
			if(lbUnits.SelectedItems.Count>0)
			{
				lbUnits.ClearSelected();
				if(lbUnits.SelectedItems.Count>0) lbUnits.SetSelected(0,false);
			}
			btnShowResults.Enabled=true;
			btnExportData.Enabled=true;
			Cursor.Current = Cursors.Default;

		}

		/// <summary>
		/// Reads the new code and drops any unit selection. It then refreshes the unit list only
		/// when the dates are in order; otherwise it warns and leaves the list as it is.
		/// </summary>
		private void cbManufacturer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StrManufacturer = "'"+ MyManufacturer.HT[cbManufacturer.SelectedItem.ToString()]+"'";
			for(int l=0;l<lbUnits.Items.Count;l++)
			{
				lbUnits.SetSelected(l,false);
			}
			if(Convert.ToInt32(cbStartYear.SelectedItem.ToString())>Convert.ToInt32(cbEndYear.SelectedItem.ToString()))
			{
				MessageBox.Show("Start Date cannot be greater then End Date !");
				return;
			}
			if(Convert.ToInt32(cbStartYear.SelectedItem.ToString())==Convert.ToInt32(cbEndYear.SelectedItem.ToString()))
			{
				if(Convert.ToInt32(cbStartWeek.SelectedItem.ToString())>Convert.ToInt32(cbEndWeek.SelectedItem.ToString()))
				{
					MessageBox.Show("Start Date cannot be greater then End Date !");
					return;
				}
			}
			PopulateUnitsListBox();
		}

		/// <summary>
		/// Any manual change to the coefficient list means neither "Clear All" nor "Select All"
		/// describes the state any more.
		/// </summary>
		private void clbResults_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if(rbClearAll.Checked) rbClearAll.Checked = false;
			if(rbSelectAll.Checked) rbSelectAll.Checked = false;
		}

		/// <summary>
		/// Runs on both check and uncheck; only the newly checked mode resets the shared query
		/// strings and reloads the unit list, so a switch reloads it once.
		/// </summary>
		private void rbCalibrationResults_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbCalibrationResults.Checked)
			{	
				gbCalibration.Visible=true;
				btnExportData.Visible = false;
				// The mode strings are set together here, and every query built afterwards reads
				// them, including the drill-down and the export.
				SourceTable = " CalibrationResults ";
				ParametersTable = "CalibrationParameters";
				SqlEnd=" Group By MeterNumber";
				Parameters="";
				OtherColumn="";
				PopulateUnitsListBox();
			}
		}

		private void rbPulseTestingResults_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbPulseTestingResults.Checked)
			{
				gbCalibration.Visible=false;
				btnExportData.Visible = true;
				// Keeps the same padding as the calibration table name, because queries join it
				// directly to the keywords around it.
				SourceTable = " PulseTestResults ";
				ParametersTable = "PulseTestParameters";
				// Parameters adds PowerFactor and MeterConstant to the drill-down SELECT, so both
				// columns are repeated in this GROUP BY.
				SqlEnd=" Group By PowerFactor, MeterNumber, MeterConstant";
				Parameters="PowerFactor, MeterConstant, ";
				OtherColumn=", PowerFactor";
				PopulateUnitsListBox();
			}
		}

		/// <summary>
		/// Reloading at once keeps the unit choices in step with the pass/fail filter.
		/// </summary>
		private void rbPassed_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbPassed.Checked)
			{	
				// A null Passed value is counted as passed.
				PassedFailed=" where Passed Is Null Or Passed= 1 ";
				PopulateUnitsListBox();
			}
		}

		private void rbFailed_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbFailed.Checked)
			{	
				PassedFailed=" where Passed= 0 ";
				PopulateUnitsListBox();
			}
		}
		/// <summary>
		/// Detaches the ItemCheck handler while unchecking, so the loop does not clear the radio
		/// buttons, then attaches it again, which leaves it attached exactly once. Removal with a
		/// new delegate works because delegates with the same target and method compare equal.
		/// </summary>
		private void ClearSelectedItems()
		{
			clbCalibrationResults.ItemCheck-=new ItemCheckEventHandler(clbResults_ItemCheck);
			for(int k=0;k<clbCalibrationResults.Items.Count;k++)
			{
				if(clbCalibrationResults.GetItemChecked(k))
				{
					clbCalibrationResults.SetItemChecked(k,false);
				}
			}
			clbCalibrationResults.ClearSelected();
			clbCalibrationResults.ItemCheck+=new ItemCheckEventHandler(clbResults_ItemCheck);
		}
		

		/// <summary>
		/// Checking items can raise ItemCheck, whose handler clears rbSelectAll, so the radio
		/// button is set again after the loop.
		/// </summary>
		private void rbSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int k=0;k<clbCalibrationResults.Items.Count;k++)
			{
				clbCalibrationResults.SetItemChecked(k,true);
			}
			rbSelectAll.Checked = true;
		}

		/// <summary>
		/// ClearSelectedItems suppresses ItemCheck itself. Checking Clear All then unchecks Select
		/// All, as both sit in the same group box.
		/// </summary>
		private void rbClearAll_Click(object sender, System.EventArgs e)
		{
			ClearSelectedItems();
			rbClearAll.Checked = true;
		}

		/// <summary>
		/// Opens per-meter values for the clicked column. It works only for range queries, because
		/// a single unit gives nothing to break down. Column names are read from gEx0, which is valid
		/// because every grid in one run shares the same columns. They are looked up by mapping name,
		/// as FormatColumns relabels some headers. An unknown column throws, and the callers swallow that.
		/// </summary>
		private void MetersDisplay(GridExSource.DataGridHeaderEventArgs e, int dataGridIndex)
		{
			// UnitSelected comes from the last CreateWeekSelectionText call, the one Show Results
			// made before it cleared the unit list.
			if(!UnitSelected)
			{

				DataGridTableStyle ts = gEx0.TableStyles[0];
				string headerBeforeClick = ts.GridColumnStyles[e.Column].MappingName;
				// Example: clicking the "AWG0" column gives "AWG_0", the name used in the queries
				// below.
				string headerAfterClick = Headers[headerBeforeClick].ToString();
				string sqlString="";
				
				// Each query groups the matching latest rows by SqlEnd, giving one aggregate per
				// meter. In calibration mode MAX(AWG_0) grouped by MeterNumber lists each meter's
				// largest AWG_0 across the selected units.
				string min = "SELECT  MeterNumber, "+Parameters+" MIN("+
					headerAfterClick+") AS 'MIN "+headerAfterClick+"' FROM "+SourceTable+CreateWeekSelectionText()+CreateManufacturerSelection(StrManufacturer)+" AND LastUpdated IN(Select MAX(LastUpdated) from"+SourceTable+"GROUP BY UnitSerialNumber"+OtherColumn+") AND UnitSerialNumber IN (Select UnitSerialNumber from "+ParametersTable+PassedFailed+")"+SqlEnd;
				string max = "SELECT  MeterNumber, "+Parameters+" MAX("+
					headerAfterClick+") AS 'MAX "+headerAfterClick+"' FROM "+SourceTable+CreateWeekSelectionText()+CreateManufacturerSelection(StrManufacturer)+" AND LastUpdated IN(Select MAX(LastUpdated) from"+SourceTable+"GROUP BY UnitSerialNumber"+OtherColumn+") AND UnitSerialNumber IN (Select UnitSerialNumber from "+ParametersTable+PassedFailed+")"+SqlEnd;
				string avg = "SELECT  MeterNumber, "+Parameters+" AVG("+
					headerAfterClick+") AS 'AVG "+headerAfterClick+"' FROM "+SourceTable+CreateWeekSelectionText()+CreateManufacturerSelection(StrManufacturer)+" AND LastUpdated IN(Select MAX(LastUpdated) from"+SourceTable+"GROUP BY UnitSerialNumber"+OtherColumn+") AND UnitSerialNumber IN (Select UnitSerialNumber from "+ParametersTable+PassedFailed+")"+SqlEnd;
				string stdev = "SELECT  MeterNumber, "+Parameters+" STDEV("+
					headerAfterClick+") AS 'STDEV "+headerAfterClick+"' FROM "+SourceTable+CreateWeekSelectionText()+CreateManufacturerSelection(StrManufacturer)+" AND LastUpdated IN(Select MAX(LastUpdated) from"+SourceTable+"GROUP BY UnitSerialNumber"+OtherColumn+") AND UnitSerialNumber IN (Select UnitSerialNumber from "+ParametersTable+PassedFailed+")"+SqlEnd;
				
				// Only the four keys set by SetUpArrayLists are stored in GridAndSource, so one of
				// the cases always assigns sqlString.
				switch (GridAndSource[dataGridIndex].ToString())
				{
					case "min":
						sqlString=min;
						break;
					case "max":
						sqlString=max;
						break;
					case "avg":
						sqlString=avg;
						break;
					case "stDev":
						sqlString=stdev;
						break;
				}
				// MeterResultsDlgBox receives the finished SQL, and its title is the source column
				// name. The form repaints before the modal dialog opens.
				MeterResultsDlgBox mrd = new MeterResultsDlgBox(sqlString);
				mrd.Text=headerAfterClick;
				this.Refresh();
				mrd.ShowDialog();
			}
		}


		/// <summary>
		/// Each header handler passes its own grid index, matching that grid's position in
		/// MyDataGridList. Any exception from the drill-down, such as one caused by the "*" column,
		/// ends the click silently.
		/// </summary>
		private void gEx0_HeaderClicked(GridExSource.DataGridHeaderEventArgs e)
		{
			try
			{
				MetersDisplay(e,0);
			}
			catch
			{
			}

	}

		/// <summary>
		/// Index 1 matches gEx1's place in MyDataGridList and its key in GridAndSource.
		/// </summary>
		private void gEx1_HeaderClicked(GridExSource.DataGridHeaderEventArgs e)
		{
			try
			{
				MetersDisplay(e,1);
			}
			catch
			{
			}

		}

		/// <summary>
		/// Index 2 matches gEx2's place in MyDataGridList and its key in GridAndSource.
		/// </summary>
		private void gEx2_HeaderClicked(GridExSource.DataGridHeaderEventArgs e)
		{
			try
			{
				MetersDisplay(e,2);
			}
			catch
			{
			}

		}

		/// <summary>
		/// Index 3 matches gEx3's place in MyDataGridList and its key in GridAndSource.
		/// </summary>
		private void gEx3_HeaderClicked(GridExSource.DataGridHeaderEventArgs e)
		{
			try
			{
				MetersDisplay(e,3);
			}
			catch
			{
			}

		}
		
		/// <summary>
		/// Shared by all four date combos, as wired in Load. It drops any unit selection so the new
		/// range takes effect, then reloads the list only when the start is not after the end.
		/// </summary>
		private void cbStartWeek_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lbUnits.SelectedItems.Count>0)
			{
				lbUnits.ClearSelected();
				if(lbUnits.SelectedItems.Count>0) lbUnits.SetSelected(0,false);
			}
			if(Convert.ToInt32(cbStartYear.SelectedItem.ToString())>Convert.ToInt32(cbEndYear.SelectedItem.ToString()))
			{
				MessageBox.Show("Start Date cannot be greater then End Date !");
				return;
			}
			if(Convert.ToInt32(cbStartYear.SelectedItem.ToString())==Convert.ToInt32(cbEndYear.SelectedItem.ToString()))
			{
				if(Convert.ToInt32(cbStartWeek.SelectedItem.ToString())>Convert.ToInt32(cbEndWeek.SelectedItem.ToString()))
				{
					MessageBox.Show("Start Date cannot be greater then End Date !");
					return;
				}
			}
			PopulateUnitsListBox();
		}

		/// <summary>
		/// Writes each row as the ToString values of its fields joined by commas, one row per line,
		/// each ending with Environment.NewLine. A table with no rows gives an empty string.
		/// </summary>
		private string CreateCSVFile(DataTable dt)
		{
			DataRow dr;
			string csv = "";
			for(int m=0; m<dt.Rows.Count;m++)
			{
				string line = "";
				dr = dt.Rows[m];
				for(int k=0;k<dt.Columns.Count;k++)
				{
					string field = dr[k].ToString();
					if(k==(dt.Columns.Count-1))
					{
						line = line + field;
					}
					else
					{
						line = line + field + ",";
					}
				}
				csv = csv + line + Environment.NewLine;
			}
			return csv;
		}

		/// <summary>
		/// Asks for a path, then writes a fixed header followed by the rows; the header's column
		/// order must match the export SELECT. WriteLine adds another line break after text that
		/// already ends with one. Write errors only reach the console. A cancelled dialog writes
		/// nothing.
		/// </summary>
		private void SaveAs(string csvFile)
		{
			SaveFileDialog dlg=new SaveFileDialog();
			dlg.Filter="CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			dlg.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// A new dialog starts with an empty FileName, so "Default.csv" is always offered.
			if(dlg.FileName==string.Empty) dlg.FileName="Default.csv";
			dlg.DefaultExt=".csv";
			dlg.AddExtension=true;
			dlg.OverwritePrompt=true;
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				FileStream fs=null;
				// StreamWriter.Null marks "not opened", so the finally block flushes and closes
				// only a writer that was really created.
				StreamWriter sw=StreamWriter.Null;
				try
				{
					fs=new FileStream(dlg.FileName,FileMode.Create,FileAccess.Write);
					sw=new StreamWriter(fs);
					sw.WriteLine("UnitSerialNumber,MeterNumber,LastUpdated,PowerFactor,PercentageError");
					sw.WriteLine(csvFile);

				}
				catch(Exception Ex)
				{
      
					Console.WriteLine(Ex.Message);
				}
				finally
				{
					if(sw!=StreamWriter.Null)
					{
						sw.Flush();
						sw.Close();
					}

					if(fs!=null)
						fs.Close();
				}   
			}
		}

		/// <summary>
		/// Exports the matching latest rows as they are, not aggregates; the GROUP BY over every
		/// selected column merges rows that are identical. The cursor is reset before the save
		/// dialog, so the user has a normal pointer while choosing a file.
		/// </summary>
		private void btnExportData_Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			btnShowResults.Enabled=false;
			btnExportData.Enabled=false;
			string sql = "Select UnitSerialNumber,MeterNumber,LastUpdated,PowerFactor,PercentageError from "+SourceTable+CreateWeekSelectionText()+CreateManufacturerSelection(StrManufacturer)+" AND UnitSerialNumber IN (Select UnitSerialNumber from "+ParametersTable+PassedFailed+") AND LastUpdated IN(Select MAX(LastUpdated) from"+SourceTable+"GROUP BY UnitSerialNumber"+OtherColumn+") GROUP BY PowerFactor, UnitSerialNumber, MeterNumber, LastUpdated, PercentageError";
			
			DataTable dtx = DBResults.GetResults(sql);
			string csvFile = CreateCSVFile(dtx);
			
			Cursor.Current=Cursors.Default;
			
			SaveAs(csvFile);

			// Same clearing as in Show Results, returning the next query to the date range.
			if(lbUnits.SelectedItems.Count>0)
			{
				lbUnits.ClearSelected();
				if(lbUnits.SelectedItems.Count>0) lbUnits.SetSelected(0,false);
			}
			
			btnShowResults.Enabled=true;
			btnExportData.Enabled=true;
		}
		/// <summary>
		/// Maps each manufacturer entry of cbManufacturer to the two-character code compared with
		/// the first two characters of UnitSerialNumber. A name missing from the table gives null
		/// from the indexer.
		/// </summary>
		public class Manufacturer
		{
			private Hashtable myHT;
			public Hashtable HT
			{
				get{return myHT;}
			}
			public Manufacturer()
			{
				myHT = new Hashtable();
				myHT.Add("Dordatro","02");
				myHT.Add("Dorsaro","01");
			}
		}
	}
}
