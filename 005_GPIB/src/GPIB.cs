/*
 * Wraps one NI-488.2 Device, addressed by board, primary and secondary address, with string write
 * and read helpers that report failure through return values instead of throwing. Callers set the
 * addresses (or use the three-argument constructor), call Open before Write or Read, and call
 * Close afterwards. Open stores the exception message in Results. When the ignore flag is set,
 * Write reports success and Read returns an empty string without touching the device.
 */
using System;
using NationalInstruments.NI4882;

namespace GPIB
{
    public class GPIB
    {
        private int myBoardId;
        private byte myPrimaryAddress;
        private byte mySecondaryAddress;

        public int BoardId
        {
            get { return myBoardId;  }
            set { myBoardId = value;  }
        }

        public byte PrimaryAddress
        {
            get { return myPrimaryAddress; }
            set { myPrimaryAddress = value; }
        }

        public byte SecondaryAddress
        {
            get { return mySecondaryAddress; }
            set { mySecondaryAddress = value; }
        }

        private Device myDev;

        public Device Dev
        {
            get { return myDev; }
        }

        private string myResults;

        public string Results
        {
            get { return myResults; }
            set { myResults = value; }
        }

        public bool Open()
        {
            bool retVal = true;

            try
            {
                this.myDev = new Device(myBoardId, myPrimaryAddress, mySecondaryAddress);
            }
            catch (Exception ex)
            {
                retVal = false;
                this.myResults = ex.Message;                
            }

            return retVal;
        }

        public void Close()
        {
            // Dispose is called on myDev directly, so Close needs a prior successful Open.
            // Afterwards Dev stays null until Open runs again.
            this.myDev.Dispose();
            this.myDev = null;
        }
        
        private bool myIgnoreGPIB;
        public bool IgnoreGPIB      
        {
            get { return myIgnoreGPIB; }
            set { myIgnoreGPIB = value; }
        }
     
        public GPIB()
        {
            
        }
        public GPIB(int boardId, byte primaryAddress, byte secondaryAddress)
        {
            this.myBoardId = boardId;
            this.myPrimaryAddress = primaryAddress;
            this.mySecondaryAddress = secondaryAddress;
            
            // The flag is true when a file named IgnoreGPIB exists in the current working
            // directory at construction. The parameterless constructor leaves it false.
            if (System.IO.File.Exists("IgnoreGPIB"))
            {
                myIgnoreGPIB = true;
            }
            else myIgnoreGPIB = false;
        }

        public bool Write(string stringToWrite)
        {
            if (myIgnoreGPIB)
                return true;

            bool retVal = true;
            try
            {
                
                System.Diagnostics.Debugger.Log(0, "GPIB", String.Format("GPIB device status before command: {0}", this.myDev.GetCurrentStatus()));
                this.myDev.Write(stringToWrite);
                System.Diagnostics.Debugger.Log(0, "GPIB", String.Format("GPIB device status after command: {0}", this.myDev.GetCurrentStatus()));

                // Each write waits half a second after sending, so five writes in a row take at
                // least 2.5 s. Status is logged again after the wait.
                System.Threading.Thread.Sleep(500);

                System.Diagnostics.Debugger.Log(0, "GPIB", String.Format("GPIB device status after Sleep: {0}", this.myDev.GetCurrentStatus()));
                                
            }
            catch
            {
                // Any exception, including myDev being null when Open was not called or failed,
                // gives false, and nothing is stored in Results.
                retVal = false;
            }
            return retVal;
        }

        public string Read()
        {
            string retVal = "";

            if (myIgnoreGPIB)
                return retVal;
            
            // Every CR and LF is removed, not only trailing ones, so "1.5\r\n" becomes "1.5". A
            // failed read returns an empty string, the same as the ignore case.
            try
            {
                // remove the LF, CR and let the calling routine handles it.
                 retVal = this.myDev.ReadString().Replace ("\n", "").Replace("\r", "");
            }
            catch
            {                
            }
            return retVal;
        }
    }
}
