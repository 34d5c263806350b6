/*
 * Adjusts product counts in the Northwind Products table under a COM+ transaction through
 * System.EnterpriseServices. PlaceOrder calls two helpers, and each runs one parameterized UPDATE
 * on its own connection built from the "Northwind" connection string. Restore applies the true
 * branch's product 2 changes again with negated amounts.
 */
using System;
using System.EnterpriseServices;
using System.Data.SqlClient;
using System.Configuration;

namespace OrderTransaction2
{
    /// <summary>
    /// Each call joins the caller's COM+ transaction, or starts a new one if the caller has none.
    /// </summary>
    [Transaction(TransactionOption.Required)]
    public class Purchase : ServicedComponent
    {
        public Purchase()
        {
            // constructor
        }

        /// <summary>
        /// AutoComplete votes commit on a normal return and abort on an exception. The catch
        /// swallows exceptions, so SetAbort is what still aborts the transaction before false is
        /// returned.
        /// </summary>
        [AutoComplete()]
        public bool PlaceOrder(bool CommitTrans)
        {
            try
            {
                // The true path changes product 2 by 10 units and the false path changes product 5
                // by 5. If the first call throws, the second never runs.
                if (CommitTrans)
                {
                    IncreaseUnits(2, 10);
                    ReduceStock(2, 10);
                }
                else
                {
                    ReduceStock(5, 5);
                    IncreaseUnits(5, 5);
                }
                return true;
            }
            catch (Exception)
            {
                ContextUtil.SetAbort();
                return false;
            }
        }

        public void ReduceStock(int ProductID, int amount)
        {
            string connectionString = ConfigurationManager.ConnectionStrings["Northwind"].ConnectionString;
            SqlConnection oConnection = new SqlConnection(connectionString);
            // A negative amount raises stock. For example, amount -10 turns this into UnitsInStock
            // + 10, which Restore relies on.
            string sUpdate = "UPDATE Products SET UnitsInStock = " +
            "UnitsInStock - @amount WHERE ProductID = @ProductID";
            oConnection.Open();
            try
            {
                SqlCommand oCommand = new SqlCommand(sUpdate, oConnection);
                oCommand.Parameters.AddWithValue("@amount", amount);
                oCommand.Parameters.AddWithValue("@ProductID", ProductID);
                oCommand.ExecuteNonQuery();
            }
            finally
            {
                // Closing in finally releases the connection even when ExecuteNonQuery throws.
                oConnection.Close();
            }
        }

        public void IncreaseUnits(int ProductID, int amount)
        {
            string connectionString = ConfigurationManager.ConnectionStrings["Northwind"].ConnectionString;
            SqlConnection oConnection = new SqlConnection(connectionString);
            string sUpdate = "UPDATE Products SET UnitsOnOrder = " +
            "UnitsOnOrder + @amount WHERE ProductID = @ProductID";
            oConnection.Open();
            try
            {
                SqlCommand oCommand = new SqlCommand(sUpdate, oConnection);
                oCommand.Parameters.AddWithValue("@amount", amount);
                oCommand.Parameters.AddWithValue("@ProductID", ProductID);
                oCommand.ExecuteNonQuery();
            }
            finally
            {
                oConnection.Close();
            }
        }

        public void Restore()
        {
            // Reverses PlaceOrder(true): stock for product 2 goes back up by 10 and UnitsOnOrder
            // goes back down by 10.
            ReduceStock(2, -10);
            IncreaseUnits(2, -10);
        }
    }
}
