/*
 * Holds one picture as raw bytes with its type, a bar code, three more text values and two
 * counters, all as plain get/set properties with no validation.
 */
namespace Bravilia.Report.Model
{
    public class PicEntity
    {
        private int totalCount;
        private int currentRecord;
        private byte[] pic;
        private string picType;
        private string barCode;
        private string bzlb;
        private string blzd;
        private string fcDoctor;

        /// <summary>
        /// Nothing ties CurrentRecord to TotalCount; either accepts any int, including zero or
        /// negatives.
        /// </summary>
        public int TotalCount
        {
            get { return totalCount; }
            set { this.totalCount = value; }
        }

        public int CurrentRecord
        {
            get { return currentRecord; }
            set { this.currentRecord = value; }
        }

        /// <summary>
        /// The array reference itself is stored and returned, so edits to it through any caller
        /// show here.
        /// </summary>
        public byte[] Pic
        {
            get { return pic; }
            set { this.pic = value; }
        }

        public string PicType
        {
            get { return picType; }
            set { this.picType = value; }
        }

        public string BarCode
        {
            get { return barCode; }
            set { this.barCode = value; }
        }

        public string Bzlb
        {
            get { return bzlb; }
            set { this.bzlb = value; }
        }

        public string Blzd
        {
            get { return blzd; }
            set { this.blzd = value; }
        }

        /// <summary>
        /// Unlike the other properties, this public name is lowercase.
        /// </summary>
        public string fcdoctor
        {
            get { return fcDoctor; }
            set { this.fcDoctor = value; }
        }
    }
}
