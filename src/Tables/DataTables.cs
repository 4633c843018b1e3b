/*
 * Declares three serializable classes that only carry data in public fields, with numeric values
 * as decimal and all other values as string. The classes have no behavior, so any filling,
 * checking or saving of these fields happens in the code that uses them.
 */
using System;
using ObdaLin.Tables;
namespace ObdaLin.Tables
{
	/// Summary description for damessc10d1.
    [Serializable]
    public class damessc10d1
    {
        /// <summary>
        /// Fields start at their type defaults until someone assigns them: string fields are null
        /// and decimal fields are 0.
        /// </summary>
        public string bo_qcyn;
        public string bo_scyn;
        public string pt_no;
        public decimal sc_adj;
        public decimal sc_bdqty;
        public string sc_date;
        public decimal sc_dlqty;
        public decimal sc_doqty;
        public string sc_end;
        public string sc_endat;
        public string sc_fdat;
        public string sc_indat;
        public string sc_inhms;
        public decimal sc_ngqty;
        public string sc_oudat;
        public string sc_ouhms;
        public string sc_prdat;
        public string sc_prno;
        public string sc_rcno;
        public string sc_redat;
        public decimal sc_reqty;
        public decimal sc_wiqty;
        public string seq_no;
        public string st_no;
        public decimal time_lot;
        /// <summary>
        /// guid is held as plain text, not as System.Guid, and nothing in the class assigns it.
        /// </summary>
        public string guid;
        public string org_no;
        public string elritra_ymd;
        public string elritra_time;
        public string elritra_user;
        public string elritra_cymd;
        public string elritra_ctime;
        public string elritra_cuser;
        public string elritra_cancel;
        public string elritra_lymd;
        public string elritra_ltime;
        public string elritra_luser;
        public string elritra_symd;
        public string elritra_stime;
        public string elritra_suser;
        public string elritra_sure;
        /// <summary>
        /// r_pt_no and r_st_no appear only in this class, next to pt_no and st_no.
        /// </summary>
        public string r_pt_no;
        public string r_st_no;

        /// <summary>
        /// The constructor sets nothing; every field is assigned after the object is created.
        /// </summary>
        public damessc10d1()
        {
        }
    }
        /// Summary description for damessc10h.
    [Serializable]
    public class damessc10h
    {
        /// <summary>
        /// F_EL_NO holds the name of the el_no field as text, so code can refer to that column
        /// without repeating the literal.
        /// </summary>
        public const string F_EL_NO = "el_no";
        public decimal bo_lot;
        public string el_no;
        public string pc_no;
        public decimal sc_adj;
        public decimal sc_bdqty;
        public string sc_date;
        public decimal sc_dlqty;
        public decimal sc_doqty;
        public string sc_endat;
        public string sc_frozen;
        public decimal sc_ngqty;
        public string sc_odno;
        public string sc_prdat;
        public string sc_prno;
        public decimal sc_qty;
        public string sc_rcid;
        public string sc_rcno;
        public string sc_redat;
        public decimal sc_reqty;
        /// <summary>
        /// guid, org_no and the elritra_ fields repeat here with the same names and types as in
        /// damessc10d1.
        /// </summary>
        public string guid;
        public string org_no;
        public string elritra_ymd;
        public string elritra_time;
        public string elritra_user;
        public string elritra_cymd;
        public string elritra_ctime;
        public string elritra_cuser;
        public string elritra_cancel;
        public string elritra_lymd;
        public string elritra_ltime;
        public string elritra_luser;
        public string elritra_symd;
        public string elritra_stime;
        public string elritra_suser;
        public string elritra_sure;
        public damessc10h()
        {
        }
    }
        /// Summary description for dameswi03d1.
    [Serializable]
    public class dameswi03d1
    {
	    /// <summary>
	    /// Unlike the two classes above, this one has no guid, org_no or elritra_ fields, and its
	    /// only decimal is wi_qty.
	    /// </summary>
	    public string wi_date;
	    public string sc_prno;
	    public string st_no;
	    public string pa_no;
	    public string sc_rcno;
	    public decimal wi_qty;
	    public string wi_time;
	    public string seq_no;
	    public string pt_no;
	    public string in_seqno;
	    public string in_ptno;
	    public string in_stno;
        public string mt_area;
        public dameswi03d1()
        {
        }
    }
}
