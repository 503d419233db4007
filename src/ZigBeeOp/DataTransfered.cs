/*
 * Keeps running transfer totals: each AddData call adds one to the transfer count and its length
 * to the byte total, and Reset sets both to zero.
 */
namespace ZigBeeOp
{
	public class DataTransfered
	{
        private int mTotalTimes;
        private int mTotalBytes;

        public DataTransfered()
        {
            Reset();
        }

        public void Reset()
        {
            mTotalBytes = 0;
            mTotalTimes = 0;
        }

        public void AddData(int length)
        {
            mTotalTimes++;
            mTotalBytes += length;
        }

        public int TotalTimes { get { return mTotalTimes; } }
        public int TotalBytes { get { return mTotalBytes; } }
	}
}
