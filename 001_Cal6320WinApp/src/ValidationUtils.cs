/*
 * Checks values in XML documents and in Windows Forms text boxes. XmlValidator pairs an XPath with
 * a test of the trimmed text it selects. RulesLibrary loads a document from a path or a stream and
 * folds the states of a rule set into one, ranking Unknown over NotApplicable over Failed over
 * Success. ValidationUtils checks a TextBox against a number type and range, colours it white or
 * red, and keeps the last parsed value for getLastFloat and getLastInteger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace Cal6320WinApp
{
    public abstract class Validator
    {
        public abstract ValidatorState Test(object input);
    }

    public class XmlValidator : Validator
    {
        public string Xpath { get; protected set; }
        public Func<string,ValidatorState> Check { get; protected set; }
        public XmlValidator(string xpathSelector, Func<string, ValidatorState> test)
        {
            Xpath = xpathSelector;
            Check = test;
        }

        /// <summary>
        /// Any exception gives Unknown: input that is not an XmlDocument, an XPath that matches
        /// nothing (node is null), or a parse error thrown inside Check. An attribute's value is
        /// tested; for other nodes, InnerText.
        /// </summary>
        public override ValidatorState Test(object input)
        {
            try
            {
                var doc = (XmlDocument)input;
                var node = doc.SelectSingleNode(Xpath);
                return Check.Invoke((node is XmlAttribute) ? node.Value.Trim() : node.InnerText.Trim());
            }
            catch
            {
                return ValidatorState.Unknown;
            }
        }
    }

    public class RulesLibrary
    {
        /// <summary>
        /// A passed doc skips loading. If both filePath and xmlStream are given, the stream wins
        /// because it is loaded second. With no source at all doc stays null, every rule returns
        /// Unknown, and so does the result.
        /// </summary>
        public static ValidatorState RunRulesLibrary(string filePath = null, Stream xmlStream = null, XmlDocument doc = null)
        {
            try
            {
                if (doc == null)
                {
                    if (filePath != null)
                    {
                        doc = new XmlDocument();
                        // A null XmlResolver stops the loader from fetching external DTDs or
                        // entities.
                        doc.XmlResolver = null;
                        doc.Load(filePath);
                    }
                    if (xmlStream != null)
                    {
                        doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(xmlStream);
                    }
                }
                // The list holds only the single demand-rule state, so this ranking gives the same
                // result as RunDemandRules.
                var states = new List<ValidatorState>(){ RunRules(doc,GetDemandRules())};
                if(states.Any(st => st == ValidatorState.Unknown))
                {
                    return ValidatorState.Unknown;
                }
                else if (states.Any(st => st == ValidatorState.NotApplicable))
                {
                    return ValidatorState.NotApplicable;
                }
                else if (states.Any(st => st == ValidatorState.Failed))
                {
                    return ValidatorState.Failed;
                }
                else
                {
                    return ValidatorState.Success;
                }
            }
            catch
            {
                return ValidatorState.Unknown;
            }
        }

        /// <summary>
        /// Every rule is run before ranking, and the first state found in the order Unknown,
        /// NotApplicable, Failed decides; {Success, Failed, Unknown} gives Unknown. An empty rule
        /// list gives Success, because none of the Any checks match.
        /// </summary>
        public static ValidatorState RunRules(XmlDocument doc,IList<XmlValidator> rules)
        {
            try
            {
                var states = rules.Select(r => r.Test(doc)).ToList();
                if (states.Any(st => st == ValidatorState.Unknown))
                {
                    return ValidatorState.Unknown;
                }
                else if (states.Any(st => st == ValidatorState.NotApplicable))
                {
                    return ValidatorState.NotApplicable;
                }
                else if (states.Any(st => st == ValidatorState.Failed))
                {
                    return ValidatorState.Failed;
                }
                else
                {
                    return ValidatorState.Success;
                }
            }
            catch
            {
                return ValidatorState.Unknown;
            }
        }

        public static ValidatorState RunDemandRules(string filePath = null, Stream xmlStream = null, XmlDocument doc = null)
        {
            try
            {
                if (doc == null)
                {
                    if (filePath != null)
                    {
                        doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(filePath);
                    }
                    if (xmlStream != null)
                    {
                        doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(xmlStream);
                    }
                }
                return RunRules(doc, GetDemandRules());
            }
            catch
            {
                return ValidatorState.Unknown;
            }
        }

        /// <summary>
        /// Builds a new list on each call; each rule parses its text with int.Parse, so non-numeric
        /// text throws inside Check and XmlValidator.Test turns it into Unknown.
        /// </summary>
        public static IList<XmlValidator> GetDemandRules()
        {
            return new List<XmlValidator>()
            {
                new XmlValidator("//Report_Enable",    s => 
                    {
                        var n = int.Parse(s);
                        
                        if((n & 0x200) != 0x200 && (n & 0x200) != 0x200 && (n & 0x200) != 0x200 || (n & 0x200) == 0x200)
                        {
                             return ValidatorState.Success;
                        }
                        else
                        {
                            return ValidatorState.Failed;
                        }

                    }
                ),
    			new XmlValidator("//Demand_Interval",    s => 
                    {
                        var n = int.Parse(s);

                        // A zero or negative interval gives Unknown, not Failed; "0" gives
                        // Unknown, while " 15 " is trimmed to 15 and gives Success.
                        if (n <= 0)
                        {
                            return ValidatorState.Unknown;
                        }
                        else
                        {
                            return ValidatorState.Success;
                        }
                    }
                )
            };
        }
    }

	public class ValidationUtils
    {
    	/// <summary>
    	/// Hold the value from the last successful parse; it is stored before the range check, so
    	/// an out-of-range entry still replaces it.
    	/// </summary>
    	float lastFloat;
    	int lastInt;

		/// <summary>
		/// The validator of one form, whose fields it checks.
		/// </summary>
		public ValidationUtils(Form form)
		{
		}

		public bool validateFloatField(TextBox input,float lowBound,
									   float highBound,string boundsMsg)
		{
			bool passed=true;
    		if(input.Text.Length > 0)
    		{
    			// Text "0" or "0." returns true at once, with no parsing or recolouring, so
    			// lastFloat keeps its earlier value and the box keeps its colour.
    			if(input.Text.Length == 1 && input.Text.StartsWith("0"))
    				return passed;
   				else if(input.Text.Length == 2 && input.Text.StartsWith("0."))
   					return passed;
    			try
    			{
    				// Convert.ToSingle follows the current culture; with bounds 0..10, "12.5" sets
    				// lastFloat to 12.5 and fails, while "abc" throws and fails.
    				lastFloat = Convert.ToSingle(input.Text);
					if(lastFloat < lowBound || lastFloat > highBound)
					{
    					passed=false;
    				}	
    			}
    			catch
    			{
    				passed=false;
    			}
    		}
    		else
    		{
    			// Empty text fails.
    			passed=false;
    		}
    		if(passed)
    			input.BackColor = System.Drawing.Color.White;
    		else
    			input.BackColor = System.Drawing.Color.Red;
    		
    		return passed;
			
		}
		
		public bool validateIntegerField(TextBox input,int lowBound,
										 int highBound,string boundsMsg)
		{
			bool passed=true;
    		if(input.Text.Length > 0)
    		{
    			// Same shortcut as the float check: "0" and "0." return true without parsing.
    			if(input.Text.Length == 1 && input.Text.StartsWith("0"))
    				return passed;
   				else if(input.Text.Length == 2 && input.Text.StartsWith("0."))
   					return passed;
   				
    			try
    			{
    				lastInt = Convert.ToInt32(input.Text);
					if(lastInt < lowBound || lastInt > highBound)
					{
    					passed=false;
    					// Unlike the float check, a range failure shows boundsMsg and a parse
    					// failure shows a fixed message, each in a modal box before the colour is
    					// set.
    					MessageBox.Show(boundsMsg,"Warning",MessageBoxButtons.OK,
											MessageBoxIcon.Exclamation);
    				}	
    			}
    			catch
    			{
    				MessageBox.Show(" This field must be an integer value!",
    					"Warning",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
    				passed=false;
    			}
    		}
    		else
    		{
    			passed=false;
    		}
    		if(passed)
    			input.BackColor = System.Drawing.Color.White;
    		else
    			input.BackColor = System.Drawing.Color.Red;
    		
    		return passed;
			
		}
		
		public bool validateIsInteger(TextBox input)
		{
			bool passed=true;
    		// Empty text passes here and turns the box white, unlike in the two range checks.
    		if(input.Text.Length > 0)
    		{
    			try
    			{
    				// A failed parse throws before the assignment, so lastInt keeps its previous
    				// value.
    				lastInt = Convert.ToInt32(input.Text);
    			}
    			catch
    			{
    				passed=false;
    			}
    		}
    		if(passed)
    			input.BackColor = System.Drawing.Color.White;
    		else
    			input.BackColor = System.Drawing.Color.Red;
    		
    		return passed;
		}

		/// <summary>
		/// Return the values kept by the validate methods; each is 0 until a parse succeeds.
		/// </summary>
		public float getLastFloat() { return lastFloat; }
		public int getLastInteger() { return lastInt; }
    }
}
