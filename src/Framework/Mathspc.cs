/*
 * Computes descriptive statistics and process-capability figures for a float array. The
 * constructor does all the data work once: it copies and sorts the input, totals it, and stores
 * max, min, mean, range, median, variance and standard deviation in fields. The capability
 * properties (Ca, Cp, CpU, CpL, Cpk) and control limits (UCL, LCL) are worked out on each read
 * from those fields plus LSL, USL and NS. The limits can therefore be set or changed after
 * construction with no recalculation step.
 */
using System;

namespace ObdaLin.Framework
{
    /// <summary>
    /// 这个类用于计算统计学中的所有值。
    /// 请将数值存放到一个浮点数组中，然后传入本类即可。
    /// </summary>
    public class Mathspc
    {
        /// <summary>
        /// NS值
        /// </summary>
        private float _ns;

        /// <summary>
        /// 传入的数值数组
        /// </summary>
        private float[] _values;

        /// <summary>
        /// 传入的数值数组(排序的)
        /// </summary>
        private float[] _valsort;

        /// <summary>
        /// 计算求知的数值(Xbar-X)
        /// </summary>
        private float[] _valxbar;

        /// <summary>
        /// 传入数值所有的累加和
        /// </summary>
        private float _sumvalue;

        /// <summary>
        /// X-Bar
        /// </summary>
        private float _xbar;

        /// <summary>
        /// 中间值;若元素为奇数，则中间值为中间那个值；
        /// 若元素为偶数，则中间值为中间那两个值相加后除以2
        /// </summary>
        private float _median;

        /// <summary>
        /// 传入数值的个数
        /// </summary>
        private int _count;

        /// <summary>
        /// 最大值
        /// </summary>
        private float _max;

        /// <summary>
        /// 最小值
        /// </summary>
        private float _min;

        /// <summary>
        /// R=Max-Min
        /// </summary>
        private float _r;

        /// <summary>
        /// Variance=S2
        /// </summary>
        private float _s2;

        /// <summary>
        /// Standard Deviation
        /// </summary>
        private float _s;

        /// <summary>
        /// SL
        /// </summary>
        private float _sl;

        /// <summary>
        /// USL
        /// </summary>
        private float _usl;

        /// <summary>
        /// LSL
        /// </summary>
        private float _lsl;


        /// <summary>
        /// 偏心度
        /// </summary>
        public float Ca
        {
            get
            {
                // Takes the distance between the mean and the spec centre, divided by half the
                // width; e.g. USL 10, LSL 4, mean 5 gives centre 7, |7-5| = 2, Ca = 2/3 ≈
                // 0.667. USL equal to LSL divides by zero and yields NaN or Infinity rather than
                // an exception.
                return Math.Abs((_usl+_lsl)/2 - _xbar) / ((_usl - _lsl) / 2);
            }
        }

        /// <summary>
        /// 制程能力。制程变异。
        /// </summary>
        public float Cp
        {
            get
            {
                // Spec width over six standard deviations; e.g. width 6 and S 0.5 give Cp 2. S is
                // 0 for an empty array or identical values, so the result becomes Infinity or NaN.
                return (_usl - _lsl) / (6 * _s);
            }
        }

        /// <summary>
        /// 制程上限指数。
        /// </summary>
        public float CpU
        {
            get
            {
                // Distance from the mean to USL in units of 3S; e.g. USL 10, mean 5, S 0.5 gives
                // 10/3 ≈ 3.33.
                return (_usl - _xbar) / (3 * _s);
            }
        }

        /// <summary>
        /// 制程下限指数。
        /// </summary>
        public float CpL
        {
            get
            {
                // Distance from LSL to the mean in units of 3S; e.g. mean 5, LSL 4, S 0.5 gives
                // 1/1.5 ≈ 0.667.
                return (_xbar - _lsl) / (3 * _s);
            }
        }

        /// <summary>
        /// 制程能力指数。因人而异。
        /// </summary>
        public float Cpk
        {
            get
            {
                // Built from the two properties above, so it inherits their zero-width and zero-S
                // cases; with Ca 0.667 and Cp 2 this returns 0.333*2 ≈ 0.667, the smaller of CpU
                // and CpL.
                return (1-Ca) *Cp;
            }
        }

        /// <summary>
        /// 规格SL
        /// </summary>
        public float SL
        {
            set
            {
                _sl = value; 
            }
            get
            {
                return _sl;
            }
        }

        /// <summary>
        /// 规格LSL
        /// </summary>
        public float LSL
        {
            set
            {
                // No recalculation is needed here, because every capability property reads the
                // limits on each access.
                _lsl = value;
            }
            get
            {
                return _lsl;
            }
        }

        /// <summary>
        /// 规格USL
        /// </summary>
        public float USL
        {
            set
            {
                _usl = value;
            }
            get
            {
                return _usl;
            }
        }

        /// <summary>
        /// 总和
        /// </summary>
        public float SumValue
        {
            get
            {
                return _sumvalue;
            }
        }

        /// <summary>
        /// X-Bar
        /// </summary>
        public float Xbar
        {
            get
            {
                return _xbar;
            }
        }

        /// <summary>
        /// 中间值
        /// </summary>
        public float Median
        {
            get
            {
                return _median;
            }
        }

        /// <summary>
        /// 数据个数
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public float Max
        {
            get
            {
                return _max;
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public float Min
        {
            get
            {
                return _min;
            }
        }

        /// <summary>
        /// R值
        /// </summary>
        public float R
        {
            get
            {
                return _r;
            }
        }

        /// <summary>
        /// S2值
        /// </summary>
        public float S2
        {
            get
            {
                return _s2;
            }
        }

        /// <summary>
        /// S值
        /// </summary>
        public float S
        {
            get
            {
                return _s;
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
            // Only UCL and LCL use this multiplier, and they read it on each access.
            set
            {
                _ns=value;
            }
        }

        /// <summary>
        /// UCL值
        /// </summary>
        public float UCL
        {
            get
            {
                // Mean plus NS standard deviations, with NS defaulting to 3; e.g. mean 5, S 0.5
                // gives 6.5.
                return _xbar + _ns * _s;
            }
        }

        /// <summary>
        /// LCL值 
        /// </summary>
        public float LCL
        {
            get
            {
                // Mirror of UCL; with the same numbers it gives 3.5.
                return _xbar - _ns * _s;
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="values">数值数组</param>
        public Mathspc(float[] values)
        {
            // The caller's array is kept by reference, and SXbar later reads deviations from it in
            // its original order.
            _values = values;
            // Sorting works on this clone, so the caller's array order is left untouched. A null
            // argument throws here.
            _valsort = (float[])values.Clone();
            _sumvalue = 0;
            _xbar = 0;
            _max = 0;
            _min = 0;
            _r = 0;
            _ns = 3;
            // With an empty array the block below is skipped, so every statistic, including the
            // median and S, stays 0.
            _count = values.Length;
            if (_count > 0)
            {
                // Must run first because it fills both the sorted copy and the total that the
                // following steps read.
                SortSelection();
                //求最大值
                _max = _valsort[_count - 1];

                //求最小值
                _min = _valsort[0];

                //求平均数
                _xbar = _sumvalue / _count;

                //求R值
                _r = _max - _min;

                //求中间值
                double a = Math.IEEERemainder(_count, 2);
                // IEEERemainder gives 0 for an even count and ±1 for an odd one; e.g. count 5
                // takes sorted index 2, count 4 averages indices 1 and 2.
                int len = _count / 2;
                if (a != 0)
                {
                    //为奇数
                    _median = _valsort[len];
                }
                else
                {
                    //为偶数
                    _median = (_valsort[len] + _valsort[len - 1]) / 2;
                }

                //求S2和S值
                SXbar();
            }
        }


        /// <summary>
        /// 求X-bar
        /// </summary>
        private void SXbar()
        {
            //求X-Xbar
            _valxbar=new float[_count];
            // Sample variance divides the squared deviations by count - 1; e.g. 2, 4, 6 have mean
            // 4, squares 4+0+4 = 8, S2 = 4, S = 2. A single value gives 0/0, so S2 and S become
            // NaN.
            float sumx = 0;
            for (int i = 0; i < _count; i++)
            {
                float tmpx = _values[i] - _xbar;
                sumx += (float)Math.Pow(tmpx, 2);
                _valxbar[i] = tmpx;
            }

            //求Variance
            _s2 = sumx / (_count - 1);

            //求Standard Deviation
            _s = (float)Math.Sqrt(_s2);
        }

        /// <summary>
        /// 选择排序，顺便计算总和
        /// </summary>
        private void SortSelection()
        {
            // Selection sort: each pass swaps the smallest remaining value into position i and
            // adds that value to the total. Every element is added exactly once, with the final
            // one added after the loop. A one-element array skips the loop.
            for (int i = 0; i < this._count - 1; i++)
            {
                int k = i;
                for (int j = i + 1; j < this._count; j++)
                    if (_valsort[j] < _valsort[k])
                        k = j;
                float temp = _valsort[k];
                _valsort[k] = _valsort[i];
                _valsort[i] = temp;
                // temp is the minimum that now sits at position i.
                _sumvalue += temp;
            }
            //把最后一个值加到总和里面去
            _sumvalue += _valsort[_count - 1];
        }

    }
}
