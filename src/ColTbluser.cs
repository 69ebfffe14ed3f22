/*
 * Loads and saves user account rows through the user__Select and user__UpdateNInsert MySQL stored
 * procedures and keeps the last load in memory. DB_SELECT opens a fresh connection, runs the
 * select with a caller-supplied filter and turns each row into a Tbluser via FillRecord. It stores
 * each row both in read order in oLastTmpList and under its key in oDictionary. DB_UPDATEnINSERT
 * sends one Tbluser over a connection of its own. Both methods print any exception and return
 * false instead of throwing.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ServerUI.DataBase;


namespace ServerUI.Database.data
{
    public class ColTbluser
    {
        /// <summary>
        /// Rows of the latest DB_SELECT, stored under Tbluser.key, which is user_id. DB_SELECT
        /// clears and refills this same instance on every call and never replaces it.
        /// </summary>
        private Dictionary<string, Tbluser> _oDictionary;
        /// <summary>
        /// Holds the same objects as the dictionary, in reader order. The public setter lets a
        /// caller swap in another list, and the next DB_SELECT then clears and fills that list.
        /// </summary>
        private List<Tbluser> _oLastTmpList;
        public Dictionary<string, Tbluser> oDictionary
        {
            get { return _oDictionary; }
        }
        public List<Tbluser> oLastTmpList
        {
            get { return _oLastTmpList; }
            set { _oLastTmpList = value; }
        }
        public ColTbluser()
        {
            _oDictionary = new Dictionary<string, Tbluser>();
            _oLastTmpList = new List<Tbluser>();
        }
        ~ColTbluser()
        {
            if (_oDictionary != null)
            {
                _oDictionary = null;
            }
            if (_oLastTmpList != null)
            {
                _oLastTmpList = null;
            }
        }

        public bool DB_SELECT(string where)
        {
            try
            {
                // Both are emptied before connecting, so after a false return they are empty or
                // partly filled and never hold the previous result.
                _oLastTmpList.Clear();
                _oDictionary.Clear();

                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand mySqlCommand = new MySqlCommand("user__Select", connection))
                {
                    connection.Open();
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    mySqlCommand.Parameters.AddWithValue("I_WHERE", where);  // String
                    mySqlCommand.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader dr = mySqlCommand.ExecuteReader();
                    Tbluser tempdata = null;
                    // NUMBER is a 1-based position in result order: three returned rows get 1, 2
                    // and 3.
                    int nNumber = 1;
                    while (dr.Read())
                    {
                        tempdata = new Tbluser();
                        tempdata.NUMBER = nNumber;
                        FillRecord(dr, ref tempdata);
                        _oLastTmpList.Add(tempdata);
                        // Add throws on a repeated user_id. For rows A, B, A the third row is
                        // already in the list when the dictionary rejects it, so the method
                        // returns false with three list entries and two dictionary entries.
                        _oDictionary.Add(tempdata.key, tempdata);
                        nNumber += 1;
                    }

                    dr.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return false;
            }
            return true;
        }

        public bool DB_UPDATEnINSERT(Tbluser record)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand mySqlCommand = new MySqlCommand("user__UpdateNInsert", connection))
                {
                    connection.Open();
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    // Seven fields go out; logintime, create_time and update_time are loaded by
                    // FillRecord but never sent back.
                    mySqlCommand.Parameters.AddWithValue("I_user_id", record.user_id);  // String
                    mySqlCommand.Parameters["I_user_id"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_password", record.password);  // String
                    mySqlCommand.Parameters["I_password"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_authority_level", record.authority_level);  // String
                    mySqlCommand.Parameters["I_authority_level"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_name", record.name);  // String
                    mySqlCommand.Parameters["I_name"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_email", record.email);  // String
                    mySqlCommand.Parameters["I_email"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_status", record.status);
                    mySqlCommand.Parameters["I_status"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_remark", record.remark);  // String
                    mySqlCommand.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;

                    // The affected-row count is discarded, so true means only that nothing threw,
                    // not that a row was inserted or changed.
                    mySqlCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies one reader row into the given record. Every column except user_id is checked
        /// against DBNull first. A NULL leaves that property as it was, which for a fresh Tbluser
        /// means null, 0 or DateTime.MinValue.
        /// </summary>
        public static void FillRecord(MySqlDataReader rs, ref Tbluser record)
        {
            // There is no DBNull check here, so a NULL id throws InvalidCastException and fails
            // the whole select.
            record.user_id = (string)rs["user_id"];

            if (!DBNull.Value.Equals(rs["password"]))
            {
                record.password = (string)rs["password"];  // String
            }

            if (!DBNull.Value.Equals(rs["authority_level"]))
            {
                record.authority_level = (string)rs["authority_level"];  // String
            }

            if (!DBNull.Value.Equals(rs["name"]))
            {
                record.name = (string)rs["name"];  // String
            }

            if (!DBNull.Value.Equals(rs["email"]))
            {
                record.email = (string)rs["email"];  // String
            }

            if (!DBNull.Value.Equals(rs["status"]))
            {
                record.status = Convert.ToInt32(rs["status"]);
            }

            if (!DBNull.Value.Equals(rs["logintime"]))
            {
                // Unlike the Convert.ToDateTime calls below, this direct cast works only when the
                // provider returns a boxed DateTime; any other type throws InvalidCastException.
                record.logintime = (DateTime)rs["logintime"];
            }

            if (!DBNull.Value.Equals(rs["remark"]))
            {
                record.remark = (string)rs["remark"];  // String
            }

            if (!DBNull.Value.Equals(rs["create_time"]))
            {
                record.create_time = Convert.ToDateTime(rs["create_time"]);
            }

            if (!DBNull.Value.Equals(rs["update_time"]))
            {
                record.update_time = Convert.ToDateTime(rs["update_time"]);
            }
        }


    }
}
