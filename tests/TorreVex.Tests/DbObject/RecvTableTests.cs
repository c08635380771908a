/*
 * Exercises RecvTable against a live test database using one seeded customer, reading that
 * customer's balances back after payments are saved. The constructor first clears leftovers for
 * the fixed customer code, then inserts the customer fresh. NewPayment builds unsaved receive rows
 * from the table's own schema, and Balance reads one customer column so each test can follow how
 * inserts and edits shift the totals. Dispose deletes log rows, then payments, then the customer,
 * and closes the connection.
 */
using System;
using System.Data;
using MjLib.DB;
using TorreVex.DbObject;
using TorreVex.Tests.MjLib;
using Xunit;

namespace TorreVex.Tests.DbObject
{
    /// <summary>Payments (receive) of a test customer whose receivable is 10000 and late fee 3000.</summary>
    [Collection("database")]
    public class RecvTableTests : IDisposable
    {
        /// <summary>
        /// Fixed customer code shared by every test here; Cleanup and all inserted rows key on it,
        /// so rows left by an earlier run are found and removed by it.
        /// </summary>
        private const int CCODE = 9101;
        /// <summary>
        /// Only the password is read here, with a default when the variable is unset; host, port,
        /// name and user come from TestDb.Open.
        /// </summary>
        private readonly Database m_db = TestDb.Open(Environment.GetEnvironmentVariable("TORREVEX_DB_PASSWORD") ?? "torrevex");

        public RecvTableTests()
        {
            // Connect(false) reports failure by returning false, so the assert turns a missing
            // database into a failing test with the hint message.
            Assert.True(m_db.Connect(false), "no test database: run .ci/run or set TORREVEX_DB_*");
            // Cleanup runs before the insert so leftovers from a run that stopped before Dispose
            // don't collide with the same customer code.
            Cleanup();
            m_db.ExecuteNonQuery("INSERT INTO customers (code, name, cur_recvbl, cur_latefee) VALUES (" + CCODE + ", '입금 시험', 10000, 3000)");
        }

        /// <summary>A new payment row as LatefeeManageUC and ReceiveManageUC build it.</summary>
        private DataRow NewPayment(int _type, double _amount, double _dc, double _usepoint)
        {
            // The WHERE 1 != 1 query returns no rows but still yields a table with the receive
            // schema, so NewRow has every column with its type.
            DataRow row = m_db.GetDataTable("SELECT * FROM receive WHERE 1 != 1").NewRow();
            row["recvdate"] = "2024-05-02";
            row["ccode"] = CCODE;
            row["type"] = _type;
            row["dealtype"] = 0;
            row["amount"] = _amount;
            row["dc"] = _dc;
            // total is amount plus discount, e.g. 5000 and 500 give 5500; points are kept apart in
            // usepoint.
            row["total"] = _amount + _dc;
            row["usepoint"] = _usepoint;
            row["data_creator"] = 1;
            return row;
        }

        private double Balance(string _field)
        {
            return Convert.ToDouble(m_db.ExecuteScalarObject("SELECT " + _field + " FROM customers WHERE code = " + CCODE));
        }

        [Fact]
        public void APaymentNeedsAnExistingCustomerAndADate()
        {
            var recv = new RecvTable(m_db);
            DataRow row = NewPayment(0, 5000, 0, 0);
            Assert.True(recv.IsValidInput(SaveMode.ADDNEW, row));

            row["ccode"] = 9999999;
            Assert.False(recv.IsValidInput(SaveMode.ADDNEW, row));
            Assert.Equal("ccode", recv.LastInvalidErrField);
            Assert.NotEqual(string.Empty, recv.LastInvalidErrMessage);
        }

        [Fact]
        public void InsertingAPaymentWritesTheRowAndLowersTheReceivableOrTheLateFee()
        {
            var recv = new RecvTable(m_db);
            // The key is not set here; row["code"] is read after the insert, so InsertRow writes
            // the new key back into the row.
            DataRow row = NewPayment(0, 5000, 500, 1000);
            Assert.True(recv.InsertRow(row, true));

            DataRow saved = m_db.GetDataRow("SELECT * FROM receive WHERE code = " + row["code"]);
            Assert.Equal(CCODE, (int)saved["ccode"]);
            Assert.Equal(5000, (double)saved["amount"]);
            Assert.Equal(3500, Balance("cur_recvbl"));      // 10000 - (5000 + 500 + 1000)

            // Type 1 goes to the late fee instead: 3000 - 2000 leaves 1000, while the receivable
            // stays at the 3500 left by the first payment.
            Assert.True(recv.InsertRow(NewPayment(1, 2000, 0, 0)));
            Assert.Equal(1000, Balance("cur_latefee"));
            Assert.Equal(3500, Balance("cur_recvbl"));
        }

        [Fact]
        public void EditingAPaymentMovesTheBalanceByTheDifferenceAndLogsBeforeAndAfter()
        {
            var recv = new RecvTable(m_db);
            DataRow row = NewPayment(0, 5000, 0, 0);
            Assert.True(recv.InsertRow(row, true));

            // ReceiveManageUC edits the stored row read with the customer's name joined.
            DataRow edit = m_db.GetDataRow("SELECT a.*, c.name AS cname FROM receive AS a INNER JOIN customers AS c ON a.ccode = c.code WHERE a.code = " + row["code"]);
            // Raising 5000 to 7000 must take only the extra 2000 off the balance (3500 becomes...
            // 5000 after the first save, then 3000), not subtract the whole new amount again.
            edit["amount"] = 7000;
            Assert.True(recv.UpdateRow(edit, true));

            Assert.Equal(7000, Convert.ToDouble(m_db.ExecuteScalarObject("SELECT amount FROM receive WHERE code = " + row["code"])));
            Assert.Equal(3000, Balance("cur_recvbl"));      // 10000 - 7000
            // An edit leaves two log rows for the payment code; ordered by part, the before image
            // (5000) comes first and the after image (7000) second.
            DataTable log = m_db.GetDataTable("SELECT part, amount FROM receive_log WHERE code = " + row["code"] + " ORDER BY part");
            Assert.Equal(2, log.Rows.Count);
            Assert.Equal(5000, (double)log.Rows[0]["amount"]);
            Assert.Equal(7000, (double)log.Rows[1]["amount"]);
        }

        /// <summary>
        /// Deletes children before the customer: log rows, then payments, then the customer row
        /// itself.
        /// </summary>
        private void Cleanup()
        {
            m_db.ExecuteNonQuery("DELETE FROM receive_log WHERE ccode = " + CCODE);
            m_db.ExecuteNonQuery("DELETE FROM receive WHERE ccode = " + CCODE);
            m_db.ExecuteNonQuery("DELETE FROM customers WHERE code = " + CCODE);
        }

        public void Dispose()
        {
            Cleanup();
            m_db.Close();
        }
    }
}
