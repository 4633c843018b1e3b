/*
 * Holds one label-sheet layout with defaults and lets the user edit it. PageSet copies every
 * setting into a LabSet dialog, shows it modally, and copies the values back only when the dialog
 * closes with OK.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ObdaLin.Framework
{
    /// <summary>
    /// Marked serializable so a layout can be stored and reloaded.
    /// </summary>
    [Serializable]
    public class LabPageSet
    {
        private decimal _LabXi;   //标签起始X位置
        private decimal _LabYi;   //标签起始Y位置
        private decimal _LabXWi;   //标签横向间距
        private decimal _LabYHi;   //标签纵向间距
        private decimal _LabWi;   //标签宽度
        private decimal _LabHi;   //标签高度
        private int _LabRowi; //标签每页行数
        private int _LabColi;	//标签每行列数
        private string _LabelName;  //模板名（页）

        public decimal LabXi
        {
            get { return _LabXi; }
            set { _LabXi = value; }
        }

        public decimal LabYi
        {
            get { return _LabYi; }
            set { _LabYi = value; }
        }

        public decimal LabXWi
        {
            get { return _LabXWi; }
            set { _LabXWi = value; }
        }

        public decimal LabYHi
        {
            get { return _LabYHi; }
            set { _LabYHi = value; }
        }

        public decimal LabWi
        {
            get { return _LabWi; }
            set { _LabWi = value; }
        }

        public decimal LabHi
        {
            get { return _LabHi; }
            set { _LabHi = value; }
        }

        public int LabRowi
        {
            get { return _LabRowi; }
            set { _LabRowi = value; }
        }

        public int LabColi
        {
            get { return _LabColi; }
            set { _LabColi = value; }
        }

        public string LabelName
        {
            get { return _LabelName; }
            set { _LabelName = value; }
        }

        public LabPageSet()
        {
            //默认
            this._LabXi = 10;
            this._LabYi = 10;
            this._LabXWi = 108;
            this._LabYHi = 65;
            this._LabWi = 95;
            this._LabHi = 65;
            // The defaults lay out 4 rows by 2 columns, which gives 8 labels per sheet.
            this._LabRowi = 4;
            this._LabColi = 2;
            this._LabelName = "NewLable";
        }

        public void PageSet()
        {
            // The dialog edits its own copies, so the stored layout stays unchanged until OK.
            LabSet cur = new LabSet();
            cur.LabelName = _LabelName;
            cur.LabXi=_LabXi;
            cur.LabYi=_LabYi;
            cur.LabXWi=_LabXWi;
            cur.LabYHi=_LabYHi;
            cur.LabWi=_LabWi;
            cur.LabHi=_LabHi;
            cur.LabRowi=_LabRowi;
            cur.LabColi=_LabColi;
            // ShowDialog blocks until the dialog closes. Any result other than OK, including
            // closing the window, keeps the previous values.
            cur.ShowDialog();
            if (cur.DialogResult == System.Windows.Forms.DialogResult.OK) {
                _LabelName = cur.LabelName;
                _LabXi = cur.LabXi;
                _LabYi = cur.LabYi;
                _LabXWi = cur.LabXWi;
                _LabYHi = cur.LabYHi;
                _LabWi = cur.LabWi;
                _LabHi = cur.LabHi;
                _LabRowi = cur.LabRowi;
                _LabColi = cur.LabColi;
            }
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here, after its DialogResult has been read.
            cur.Dispose();
        }


    }
}
