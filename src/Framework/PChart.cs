/*
 * Builds a defect-rate p-chart from an array of NumChart samples. The constructor pools all
 * samples into one centre-line percentage and creates a DataTable with a label column plus one
 * column per sample. SetCL then computes each sample's control limits, writes them back into the
 * samples, and refills the table's six labelled rows. Setting NS repeats SetCL, so the limits and
 * the table always match the current multiplier.
 */
using System;
using System.Data; //DataTable

namespace ObdaLin.Framework
{
    /// <summary>
    /// 不良率P管制图
    /// </summary>
    public class PChart
    {

        /// <summary>
        /// N
        /// </summary>
        private float _ns;

        /// <summary>
        /// 传入的所有参数值，包括生产数，不良数
        /// </summary>
        private NumChart[] _numChart;

        /// <summary>
        /// 要管制数据的平均值
        /// </summary>
        private float _pbar;

        /// <summary>
        /// 要管制的数据
        /// </summary>
        private DataTable _dt;

        /// <summary>
        /// 上管制界线
        /// </summary>
        private float _ucl;

        /// <summary>
        /// 下管制界线
        /// </summary>
        private float _lcl;

        /// <summary>
        /// 中心线(是P值的均值)
        /// </summary>
        public float CL
        {
            get
            {
                return _pbar;
            }
        }

        /// <summary>
        /// 上限,取P值最大值
        /// </summary>
        public float UCL
        {
            get
            {
                return _ucl;
            }
        }

        /// <summary>
        /// 下限，取P值最小值
        /// </summary>
        public float LCL
        {
            get
            {
                return _lcl;
            }
        }

        /// <summary>
        /// 返回DataTable
        /// </summary>
        public DataTable dt
        {
            get
            {
                return _dt;
            }
        }

        /// <summary>
        /// NS值
        /// </summary>
        public float NS
        {
            get
            {
                return _ns;
            }
            set
            {
                _ns = value;
                //每次改变都得改变上下界限
               SetCL();
            }
        }

        /// <summary>
        /// 要管制数据的平均值
        /// </summary>
        public float PBar
        {
            get
            {
                return _pbar;
            }
        }

        /// <summary>
        /// 传入的参数值
        /// </summary>
        public  NumChart[] NumChart
        {
            get
            {
                return _numChart;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PChart(NumChart[] numChart)
        {
            // The caller's array is kept by reference. SetCL writes UCL and LCL into its elements
            // in place, so the caller sees them.
            _numChart = numChart;
            float pbar1 = 0, pbar2 = 0;
            _dt= new DataTable() ;


            //把数据转换为DataTable
            DataColumn dc = new DataColumn();
            // The unnamed first column holds the row labels. Sample columns are named 1, 2, 3 and
            // so on.
            dc.ColumnName = "";
            _dt.Columns.Add(dc);
            for (int i = 0; i < _numChart.Length; i++)
            {
                dc = new DataColumn();
                dc.ColumnName = (i + 1).ToString();
                _dt.Columns.Add(dc);
                //求要管制数据的平均值
                pbar1 += _numChart[i].DQty;
                pbar2 += _numChart[i].NQty;
            }

            //求中心值，即P值的均值
            _pbar=pbar1/pbar2*100;

            //设置NS值
            _ns = 3;
            // Needs _pbar and _ns set first, because both feed every limit.
            SetCL();
        }

        /// <summary>
        /// 设置上下限
        /// </summary>
        private void SetCL()
        {
            // Clearing first stops repeated NS changes from stacking extra rows.
            _dt.Rows.Clear();

            //构造六个行
            DataRow dr1 = _dt.NewRow();
            DataRow dr2 = _dt.NewRow();
            DataRow dr3 = _dt.NewRow();
            DataRow dr4 = _dt.NewRow();
            DataRow dr5 = _dt.NewRow();
            DataRow dr6 = _dt.NewRow();
            dr1[0] = "批量";
            dr2[0] = "检验数";
            dr3[0] = "不良数";
            dr4[0] = "不良率";
            dr5[0] = "UCL";
            dr6[0] = "LCL";
            
            //上下界线
            _ucl = 0;
            _lcl = float.MaxValue;

            for (int i = 0; i < _numChart.Length; i++)
            {
                //重新设置UCL和LCL
                 float offset=_ns * (float)Math.Sqrt(_pbar * (100 - _pbar) / _numChart[i].NQty);
                 _numChart[i].UCL = _pbar + offset;
                 _numChart[i].LCL = _pbar - offset;
                 _ucl = Math.Max(_ucl, _numChart[i].UCL);
                 _lcl = Math.Min(_lcl, _numChart[i].LCL);
                // Offset by one because column 0 holds the labels.
                dr1[i+1]=_numChart[i].LotQty;
                dr2[i+1]=_numChart[i].NQty;
                dr3[i+1]=_numChart[i].DQty;
                dr4[i+1]=_numChart[i].P;
                dr5[i + 1] = _numChart[i].UCL;
                dr6[i + 1]=_numChart[i].LCL;
            }
            // Rows are added in label order: lot, inspected, defects, rate, UCL, LCL.
            _dt.Rows.Add(dr1);
            _dt.Rows.Add(dr2);
            _dt.Rows.Add(dr3);
            _dt.Rows.Add(dr4);
            _dt.Rows.Add(dr5);
            _dt.Rows.Add(dr6);
        }
    }

    /// <summary>
    /// 定义PChart的数据类型
    /// </summary>
    public struct NumChart
    {
        /// <summary>
        /// 批量数
        /// </summary>
        public int LotQty;

        /// <summary>
        /// 检验数
        /// </summary>
        public int NQty;

        /// <summary>
        /// 不良数
        /// </summary>
        public int DQty;

        /// <summary>
        /// 不良率
        /// </summary>
        public float P
        {
            get
            {
                // Rate in percent rounded to two decimals; e.g. 3 of 150 gives 2.00. NQty 0 gives
                // NaN or Infinity.
                return (float)Math.Round((float)DQty / (float)NQty * 100, 2);
            }
        }

        /// <summary>
        /// 上限UCL
        /// </summary>
        private float _ucl;

        /// <summary>
        /// 上限UCL
        /// </summary>
        public float UCL
        {
            get
            {
                return _ucl;
            }
            set
            {
                _ucl = value;
                // Negative upper limits are stored as 0.
                if (_ucl < 0)
                {
                    _ucl = 0;
                }
            }
        }

        /// <summary>
        /// 下限LCL
        /// </summary>
        private float _lcl;

        /// <summary>
        /// 下限LCL
        /// </summary>
        public float LCL
        {
            get
            {
                return _lcl;
            }
            set
            {
                _lcl = value;
                // Anything below 0.0001, including tiny positive limits, is stored as 0.
                if (_lcl < 0.0001)
                {
                    _lcl = 0.0f;
                }
            }
        }
    }


   


}
