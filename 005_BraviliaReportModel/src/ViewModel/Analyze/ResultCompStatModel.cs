/*
 * Two string-only view models carry a statistics report: a container pairs a list of per-row
 * records with a single totals object, and each row exposes its figures as text. The container's
 * constructor fills both members with empty instances, and the row class stores values as given,
 * except the project name, which reads back as a dash when blank.
 */
namespace Bravilia.Report.Model.ViewModel.Analyze
{
    using System.Collections.Generic;
    
    /// <summary>
    /// Groups the row list with its totals object; callers fill and replace both through the public
    /// properties.
    /// </summary>
    public class ResultCompStatModelList
    {
        private List<ResultCompStatModel> _list;
        private ResultCompStatTotal _totalInfo;

        public ResultCompStatModelList()
        {
            // A fresh instance starts with an empty list and a new totals object, so rows can be
            // added without a null check. The setters can still assign null afterwards.
            this.list = new List<ResultCompStatModel>();
            this.totalInfo = new ResultCompStatTotal();
        }

        /// <summary>
        /// 列表
        /// </summary>
        public List<ResultCompStatModel> list
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// 汇总
        /// </summary>
        public ResultCompStatTotal totalInfo
        {
            get { return _totalInfo; }
            set { _totalInfo = value; }
        }
    }

    /// <summary>
    /// Every figure, percentages included, is held as a string exactly as supplied, so any
    /// formatting comes from the code that fills it. Nothing here parses or computes them.
    /// </summary>
    public class ResultCompStatModel
    {
        private string _deptid;
        private string _DepartScode;
        private string _dh;
        private string _TendNo;
        private string _TYPE;
        private string _Quantity;
        private string _Quantitypercent;
        private string _Amount;
        private string _AmountPercent;
        private string _DisCount;
        private string _DisCountPercent;
        private string _dblclickId;

        /// <summary>
        /// 招标组织名称单位 
        /// </summary>
        public string deptid
        {
            get { return _deptid; }
            set { _deptid = value; }
        }

        /// <summary>
        /// 分公司
        /// </summary>
        public string DepartScode
        {
            get { return _DepartScode; }
            set { _DepartScode = value; }
        }

        /// <summary>
        /// 事业部
        /// </summary>
        public string dh
        {
            get { return _dh; }
            set { _dh = value; }
        }

        /// <summary>
        /// 组织编号
        /// </summary>
        public string TendNo
        {
            get { return _TendNo; }
            set { _TendNo = value; }
        }

        /// <summary>
        /// This private auto-property keeps the raw value for ProjectName; the public getter
        /// applies the fallback.
        /// </summary>
        private string _ProjectName { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get
            {
                // Null, "" and "   " all read back as "-", while "A" reads back as "A". A
                // whitespace-only value is still stored unchanged and only masked on read.
                return string.IsNullOrWhiteSpace(_ProjectName) ? "-" : _ProjectName;
            }
            set
            {
                _ProjectName = value;
            }
        }


        /// <summary>
        /// 类型
        /// </summary>
        public string TYPE
        {
            get { return _TYPE; }
            set { _TYPE = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public string Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        /// <summary>
        /// 合同规模率
        /// </summary>
        public string Quantitypercent
        {
            get { return _Quantitypercent; }
            set { _Quantitypercent = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public string Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        /// <summary>
        /// 数量百分比
        /// </summary>
        public string AmountPercent
        {
            get { return _AmountPercent; }
            set { _AmountPercent = value; }
        }

        /// <summary>
        /// 折扣数量
        /// </summary>
        public string DisCount
        {
            get { return _DisCount; }
            set { _DisCount = value; }
        }

        /// <summary>
        /// 折扣数量占比
        /// </summary>
        public string DisCountPercent
        {
            get { return _DisCountPercent; }
            set { _DisCountPercent = value; }
        }

        /// <summary>
        /// 跳转业务详情ID
        /// </summary>
        public string DblclickId
        {
            // Unlike ProjectName, this is returned with no fallback, so an unset id reads back as
            // null.
            get { return _dblclickId; }
            set { _dblclickId = value; }
        }
    }
}
