/*
 * Data types for an MD5 API. Digest holds four unsigned 32-bit words. MD5Helper has only a private
 * constructor, so it cannot be created from outside the class. The two EventArgs classes carry
 * input bytes, and the changed variant also carries a fingerprint string.
 */
#region Using Directives

using System;
using System.Text;

#endregion

namespace MD5
{
    #region Classes

    public sealed class Digest
    {
        #region Internal Fields

        public uint A;
        public uint B;
        public uint C;
        public uint D;

        #endregion
    }

    public sealed class MD5Helper
    {
        #region Constructors

        private MD5Helper()
        {
        }

        #endregion
    }

    #endregion

    #region Custom Event Args

    public class MD5ChangingEventArgs : EventArgs
    {
        public readonly byte[] NewData;

        public MD5ChangingEventArgs(byte[] data)
            : base()
        {
            NewData = data;
        }

        public MD5ChangingEventArgs(string data)
            : base()
        {
            // ASCIIEncoding turns each character outside 0 to 127 into '?', so two strings that
            // differ only in non-ASCII characters give the same bytes.
            ASCIIEncoding enc = new ASCIIEncoding();
            byte[] buf = enc.GetBytes(data);
            NewData = buf;
        }
    }

    public class MD5ChangedEventArgs : EventArgs
    {
        public readonly byte[] NewData;
        public readonly string FingerPrint;

        public MD5ChangedEventArgs(byte[] data, string HashedValue)
            : base()
        {
            NewData = data;
            FingerPrint = HashedValue;
        }

        public MD5ChangedEventArgs(string data, string HashedValue)
            : base()
        {
            ASCIIEncoding enc = new ASCIIEncoding();
            byte[] buf = enc.GetBytes(data);
            NewData = buf;
            FingerPrint = HashedValue;
        }
    }
    #endregion
}
