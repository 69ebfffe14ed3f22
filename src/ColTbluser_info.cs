/*
 * Reads and writes per-user statistics through the user_info__Select and user_info__UpdateNInsert
 * stored procedures, and each call opens and disposes its own MySQL connection. DB_SELECT passes
 * the caller's filter string as its only parameter and maps every returned row to a Tbluser_info
 * through FillRecord. It numbers the rows from 1 and caches them in two views of the same objects:
 * a list in read order and a dictionary keyed by user_id. DB_UPDATEnINSERT sends one record's
 * fields back. Failures in either method are printed to the console and show up only as a false
 * return.
 */
using ServerUI.DataBase;
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace ServerUI.Database.data
{
    public class ColTbluser_info
    {
        /// <summary>
        /// Indexes the rows of the last select by Tbluser_info.key. Every object here is also in
        /// oLastTmpList, so editing a row through one collection shows through the other.
        /// </summary>
        private Dictionary<string, Tbluser_info> _oDictionary;
        private List<Tbluser_info> _oLastTmpList;
        public Dictionary<string, Tbluser_info> oDictionary
        {
            get { return _oDictionary; }
        }
        public List<Tbluser_info> oLastTmpList
        {
            get { return _oLastTmpList; }
            set { _oLastTmpList = value; }
        }
        public ColTbluser_info()
        {
            _oDictionary = new Dictionary<string, Tbluser_info>();
            _oLastTmpList = new List<Tbluser_info>();
        }
        ~ColTbluser_info()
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
                // Clearing happens before the connection opens, so if the server is unreachable
                // the caller sees empty collections rather than stale rows.
                _oLastTmpList.Clear();
                _oDictionary.Clear();

                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand mySqlCommand = new MySqlCommand("user_info__Select", connection))
                {
                    connection.Open();
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    mySqlCommand.Parameters.AddWithValue("I_WHERE", where);  // String
                    mySqlCommand.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader dr = mySqlCommand.ExecuteReader();
                    Tbluser_info tempdata = null;
                    int nNumber = 1;
                    while (dr.Read())
                    {
                        tempdata = new Tbluser_info();
                        tempdata.NUMBER = nNumber;
                        FillRecord(dr, ref tempdata);
                        _oLastTmpList.Add(tempdata);
                        // A user_id that occurs twice in the result makes Add throw
                        // ArgumentException. The method then returns false, with the duplicate
                        // already appended to the list but not to the dictionary.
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

        public bool DB_UPDATEnINSERT(Tbluser_info record)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand mySqlCommand = new MySqlCommand("user_info__UpdateNInsert", connection))
                {
                    connection.Open();
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    // Nine values are sent, from user_id through remark. create_time and
                    // update_time are not sent, so values set on the record for them are never
                    // saved.
                    mySqlCommand.Parameters.AddWithValue("I_user_id", record.user_id);  // String
                    mySqlCommand.Parameters["I_user_id"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_nickname", record.nickname);  // String
                    mySqlCommand.Parameters["I_nickname"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_school", record.school);  // String
                    mySqlCommand.Parameters["I_school"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_grade", record.grade);  // String
                    mySqlCommand.Parameters["I_grade"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_total_learn_time", record.total_learn_time);
                    mySqlCommand.Parameters["I_total_learn_time"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_total_attendance_date", record.total_attendance_date);
                    mySqlCommand.Parameters["I_total_attendance_date"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_total_know_word", record.total_know_word);
                    mySqlCommand.Parameters["I_total_know_word"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_exam_rate", record.exam_rate);
                    mySqlCommand.Parameters["I_exam_rate"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_remark", record.remark);  // String
                    mySqlCommand.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;

                    // The returned row count is ignored, so true reports only that the call did
                    // not throw.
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
        /// Maps one row onto the given record, so the reader must already sit on a row, after Read
        /// returned true. Columns holding DBNull are skipped, which leaves a fresh Tbluser_info's
        /// defaults in place: null strings, zero numbers and DateTime.MinValue dates.
        /// </summary>
        public static void FillRecord(MySqlDataReader rs, ref Tbluser_info record)
        {
            // The id column is looked up as USER_ID and cast with no DBNull check, so a NULL id
            // throws InvalidCastException.
            record.user_id = (string)rs["USER_ID"];

            if (!DBNull.Value.Equals(rs["nickname"]))
            {
                record.nickname = (string)rs["nickname"];  // String
            }

            if (!DBNull.Value.Equals(rs["school"]))
            {
                record.school = (string)rs["school"];  // String
            }

            if (!DBNull.Value.Equals(rs["grade"]))
            {
                record.grade = (string)rs["grade"];  // String
            }

            if (!DBNull.Value.Equals(rs["total_learn_time"]))
            {
                // This is a direct unboxing cast, so only a value the provider returns as DateTime
                // works. create_time and update_time go through Convert.ToDateTime instead, which
                // also parses strings.
                record.total_learn_time = (DateTime)rs["total_learn_time"];
            }

            if (!DBNull.Value.Equals(rs["total_attendance_date"]))
            {
                // Convert.ToInt32 accepts whatever numeric type arrives but throws
                // OverflowException outside the int range. For example, a value of 3000000000
                // fails the whole select.
                record.total_attendance_date = Convert.ToInt32(rs["total_attendance_date"]);
            }

            if (!DBNull.Value.Equals(rs["total_know_word"]))
            {
                record.total_know_word = Convert.ToInt32(rs["total_know_word"]);
            }

            if (!DBNull.Value.Equals(rs["exam_rate"]))
            {
                record.exam_rate = Convert.ToDouble(rs["exam_rate"]);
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
