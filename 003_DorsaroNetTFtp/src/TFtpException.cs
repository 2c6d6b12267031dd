/*
 * Exception types for TFTP failures: both constructors set the error code and block number to -1,
 * and the subclass marks an unacknowledged final block.
 */
using System;

namespace Dorsaro.Net.TFtp
{
    public class TFtpException : Exception
    {
        public TFtpException()
        {
            TftpErrorCode = -1;
            BlockNum = -1;
        }

        public TFtpException(string message) : base(message)
        {
            TftpErrorCode = -1;
            BlockNum = -1;
        }

        public int TftpErrorCode { get; set; }
        public int BlockNum { get; set; }
    }

    public class TFtpLastTransferUnknown : TFtpException
    {
        public TFtpLastTransferUnknown() : 
            base("The transfer did not receive the final acknowledgement from the receiver. Completion may or may not be correct.")
        {
        }
    }
}
