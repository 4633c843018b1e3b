/*
 * Builds sample objects for tests. It returns a LoginUser after InitDesign has already run on it.
 * It also returns a DataSet holding three customers and fifteen orders, linked by a CustID
 * relation.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ObdaLin.Framework {
	/// <summary>
	/// Summary description for Test.
	/// </summary>
	public class Test {
		/// <summary>
		/// Each call creates a new LoginUser for APName and runs InitDesign on it before the caller
		/// receives it.
		/// </summary>
		public static LoginUser GetUser(string APName) {
			LoginUser loginUser = new LoginUser(APName);
			loginUser.InitDesign();
			return loginUser;
		}
		
		public static DataSet MakeDataSet() {
			// Create a DataSet.
			DataSet dSet=new DataSet("myDataSet");
			
			// Create two new DataTable objects and add
			// them to the DataSet.
			DataTable tCust=new DataTable("Customers");
			DataTable tOrders=new DataTable("Orders");
			
			DataColumn cCustID=new DataColumn("CustID", typeof(System.Int32));
			DataColumn cCompanyName=new DataColumn("CustName");
			DataColumn cCurrent=new DataColumn("Current", typeof(System.Boolean));
			
			tCust.Columns.Add(cCustID);
			tCust.Columns.Add(cCompanyName);
			tCust.Columns.Add(cCurrent);
			
			DataColumn oCustID=new DataColumn("CustID", typeof(System.Int32));
			DataColumn dOrderDate=new DataColumn("orderDate", typeof(System.DateTime));
			DataColumn dOrderAmount=new DataColumn("OrderAmount", typeof(System.Decimal));
			
			tOrders.Columns.Add(dOrderAmount);
			tOrders.Columns.Add(oCustID);
			tOrders.Columns.Add(dOrderDate);
			
			dSet.Tables.Add(tCust);
			dSet.Tables.Add(tOrders);
			
			// Adding this relation also adds a unique constraint on Customers.CustID and a foreign
			// key on Orders.CustID. Customer rows must therefore exist before matching order rows
			// are added, which is the order the loops below follow.
			DataRelation relCustOrder=new DataRelation("custToOrders",cCustID,oCustID);
			
			dSet.Relations.Add(relCustOrder);
			
			// Populate the tables. For each table, generate and add data rows.
			DataRow dr ,wr;
			for (int i=1; i < 4; i++) {

				// Create a new row, providing values for every column in the table.
				dr=tCust.NewRow();
				// DataRow lookup by column name ignores case when the name is unambiguous, so
				// "custID" resolves to the CustID column.
				dr["custID"]=i;
				tCust.Rows.Add(dr);
			}
			
			tCust.Rows[0]["custName"]="Customer1";
			tCust.Rows[1]["custName"]="Customer2";
			tCust.Rows[2]["custName"]="Customer3";
			
			tCust.Rows[0]["Current"]=true;
			tCust.Rows[1]["Current"]=true;
			tCust.Rows[2]["Current"]=false;

			// Create a new row.
			for (int i=1; i < 4; i++) {
				for (int j=1; j < 6; j++) {
					wr=tOrders.NewRow();

					// Provide columns with values.
					wr["CustID"]=i;
					// Customer i gets five orders in month i, on days 2, 4, 6, 8 and 10. For i=2,
					// j=3 the order falls in month 2 on day 6.
					wr["orderDate"]=new DateTime(2001, i, j*2);
					// The double result is converted on assignment to the Decimal column; for
					// example, i=2, j=3 stores 20.3.
					wr["OrderAmount"]=i*10+j*0.1;

					// Add the row.
					tOrders.Rows.Add(wr);
				}
			}
			
			return dSet;
		}
	}
}
