using System;
using System.Data;
using MjLib.DB;
using TorreVex.DbObject;
using TorreVex.Tests.MjLib;
using Xunit;

namespace TorreVex.Tests.DbObject
{
    /// <summary>Payments (receive) of a test customer whose receivable is 10000 and late fee 3000.</summary>
    public class RecvTableTests : IDisposable
    {
        private const int CCODE = 9101;
        private readonly Database m_db = TestDb.Open(Environment.GetEnvironmentVariable("TORREVEX_DB_PASSWORD") ?? "torrevex");

        public RecvTableTests()
        {
            Assert.True(m_db.Connect(false), "no test database: run .ci/run or set TORREVEX_DB_*");
            // What AppDbPatch v3 adds and the receive log reads.
            m_db.ExecuteNonQuery("ALTER TABLE receive ADD COLUMN IF NOT EXISTS dealtype TINYINT NOT NULL DEFAULT 0, ADD COLUMN IF NOT EXISTS fee DOUBLE NOT NULL DEFAULT 0,"
                + " ADD COLUMN IF NOT EXISTS subcode VARCHAR(30) NOT NULL DEFAULT '', ADD COLUMN IF NOT EXISTS submemo VARCHAR(30) NOT NULL DEFAULT '',"
                + " ADD COLUMN IF NOT EXISTS billnote_code VARCHAR(30) NULL, ADD COLUMN IF NOT EXISTS card_code INT NULL,"
                + " ADD COLUMN IF NOT EXISTS bankbook_code INT NULL, ADD COLUMN IF NOT EXISTS expiredate DATE NULL");
            m_db.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS receive_log (logno INT NOT NULL AUTO_INCREMENT, part TINYINT NOT NULL, code INT NOT NULL, ocode INT NOT NULL DEFAULT 1,"
                + " dealdate DATE NOT NULL, ccode INT NOT NULL, dealtype TINYINT NOT NULL, amount DOUBLE NOT NULL DEFAULT 0, dc DOUBLE NOT NULL DEFAULT 0,"
                + " total DOUBLE NOT NULL DEFAULT 0, fee DOUBLE NOT NULL DEFAULT 0, savepoint DOUBLE NOT NULL DEFAULT 0, usepoint DOUBLE NOT NULL DEFAULT 0,"
                + " subcode VARCHAR(30) NOT NULL DEFAULT '', submemo VARCHAR(30) NOT NULL DEFAULT '', billnote_code VARCHAR(30) NULL, card_code INT NULL,"
                + " bankbook_code INT NULL, expiredate DATE NULL, remarks VARCHAR(100) NOT NULL DEFAULT '', input_type TINYINT NOT NULL DEFAULT 0,"
                + " pc_mac VARCHAR(100) NOT NULL DEFAULT '', pc_ip VARCHAR(30) NOT NULL DEFAULT '', pc_name VARCHAR(50) NOT NULL DEFAULT '',"
                + " app_ver VARCHAR(20) NOT NULL DEFAULT '', app_code TINYINT NOT NULL DEFAULT 0, data_created DATETIME NOT NULL, data_creator INT NOT NULL DEFAULT 0,"
                + " slip_data_created DATETIME NULL, slip_data_creator INT NOT NULL DEFAULT 0, PRIMARY KEY (logno, part))");
            Cleanup();
            m_db.ExecuteNonQuery("INSERT INTO customers (code, name, cur_recvbl, cur_latefee) VALUES (" + CCODE + ", '입금 시험', 10000, 3000)");
        }

        /// <summary>A new payment row as LatefeeManageUC and ReceiveManageUC build it.</summary>
        private DataRow NewPayment(int _type, double _amount, double _dc, double _usepoint)
        {
            DataRow row = m_db.GetDataTable("SELECT * FROM receive WHERE 1 != 1").NewRow();
            row["recvdate"] = "2024-05-02";
            row["ccode"] = CCODE;
            row["type"] = _type;
            row["amount"] = _amount;
            row["dc"] = _dc;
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
            DataRow row = NewPayment(0, 5000, 500, 1000);
            Assert.True(recv.InsertRow(row, true));

            DataRow saved = m_db.GetDataRow("SELECT * FROM receive WHERE code = " + row["code"]);
            Assert.Equal(CCODE, (int)saved["ccode"]);
            Assert.Equal(5000, (double)saved["amount"]);
            Assert.Equal(3500, Balance("cur_recvbl"));      // 10000 - (5000 + 500 + 1000)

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
            edit["amount"] = 7000;
            Assert.True(recv.UpdateRow(edit, true));

            Assert.Equal(7000, Convert.ToDouble(m_db.ExecuteScalarObject("SELECT amount FROM receive WHERE code = " + row["code"])));
            Assert.Equal(3000, Balance("cur_recvbl"));      // 10000 - 7000
            DataTable log = m_db.GetDataTable("SELECT part, amount FROM receive_log WHERE code = " + row["code"] + " ORDER BY part");
            Assert.Equal(2, log.Rows.Count);
            Assert.Equal(5000, (double)log.Rows[0]["amount"]);
            Assert.Equal(7000, (double)log.Rows[1]["amount"]);
        }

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
