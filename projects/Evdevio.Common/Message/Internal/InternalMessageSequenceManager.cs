/*
 * Hands out message sequence numbers stored in message.seq under AppDirectoryManager's sequence
 * directory, so numbering continues across restarts. A single lazily created instance and one
 * static lock serialize the read-increment-write. The lock covers only this process.
 */
using System;
using System.IO;
using Evdevio.Global;

namespace Evdevio.Message.Internal
{
    public class InternalMessageSequenceManager
    {
        private static object syncLock = new object();

        private const int MAX_FILE_INDEX_VALUE = 999999;
        private const string SEQ_FILE_NAME = "message.seq";

        /// <summary>
        /// Volatile, so the unlocked first check in Instance sees a fully constructed object.
        /// </summary>
        private static volatile InternalMessageSequenceManager instance;

        private InternalMessageSequenceManager()
        {
        }

        public static InternalMessageSequenceManager Instance
        {
            get
            {
                // Double-checked: the lock is taken only while no instance exists, and the inner
                // check stops a second thread from creating another.
                if ( instance == null )
                {
                    lock ( syncLock )
                    {
                        if ( instance == null )
                        {
                            instance = new InternalMessageSequenceManager();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Reads the stored number, adds one, writes it back and returns it. The lock is held
        /// here, so concurrent callers never read the same value. Missing, empty or unparsable files
        /// all count as 0, so the next value is 1.
        /// </summary>
        public int GetMessageSequence()
        {
            lock ( syncLock )
            {
                string seqFilePath = Path.Combine( AppDirectoryManager.Instance.SequenceDir, SEQ_FILE_NAME );

                string strSeq = string.Empty;
                if ( File.Exists( seqFilePath ) )
                {
                    strSeq = File.ReadAllText( seqFilePath );
                    if ( string.IsNullOrEmpty( strSeq ) )
                    {
                        strSeq = "0";
                    }
                }
                else
                {
                    strSeq = "0";
                }

                int intSeq = 0;
                try
                {
                    intSeq = Int32.Parse( strSeq );
                }
                catch
                {
                    // nothing to do;
                }

                // A negative stored value such as "-5" parses and is simply incremented, giving
                // -4.
                intSeq++;
                if ( intSeq > MAX_FILE_INDEX_VALUE )
                {
                    // Example: a stored 999999 becomes 1000000, which exceeds the limit, so 0 is
                    // written and returned and the next call returns 1. Zero is returned only on
                    // this wrap.
                    intSeq = 0;
                }

                // Only the parse is guarded, so read or write I/O errors propagate to the caller,
                // and the lock is released as they leave.
                File.WriteAllText( seqFilePath, intSeq.ToString() );

                return intSeq;
            }
        }
    }
}
