/*
 * Loads textbook rows through the textbook__Select stored procedure into Tbltextbook objects, and
 * saves one object through textbook__UpdateNInsert. DB_SELECT clears both collections, then
 * numbers each reader row, fills it with FillRecord and adds it to the list and to the dictionary
 * keyed by textbook_id. Saving sends the record's fields as inputs and copies the id returned in
 * an output parameter back into the same object, so the caller's record carries the id the
 * procedure reports. Both calls use their own connection and return false on any exception after
 * writing it to the console.
 */
using MySql.Data.MySqlClient;
using ServerUI.DataBase;
using System;
using System.Collections.Generic;

namespace ServerUI.Database.data
{
    public class ColTbltextbook
    {
        /// <summary>
        /// Keyed view of the last DB_SELECT result. It shares its record objects with
        /// _oLastTmpList.
        /// </summary>
        private Dictionary<string, Tbltextbook> _oDictionary;
        private List<Tbltextbook> _oLastTmpList;

        public Dictionary<string, Tbltextbook> oDictionary
        {
            get { return _oDictionary; }
        }

        /// <summary>
        /// A list assigned here is the one the next DB_SELECT clears and refills. The dictionary
        /// cannot be replaced from outside.
        /// </summary>
        public List<Tbltextbook> oLastTmpList
        {
            get { return _oLastTmpList; }
            set { _oLastTmpList = value; }
        }

        public ColTbltextbook()
        {
            _oDictionary = new Dictionary<string, Tbltextbook>();
            _oLastTmpList = new List<Tbltextbook>();
        }

        ~ColTbltextbook()
        {
            if (this._oDictionary != null)
            {
                this._oDictionary = null;
            }
            if (this._oLastTmpList != null)
            {
                this._oLastTmpList = null;
            }
        }

        public bool DB_SELECT(string where)
        {
            try
            {
                // Both collections are emptied before any database work, so after a failure they
                // hold only the rows read before the exception.
                _oLastTmpList.Clear(); _oDictionary.Clear();
                using (MySqlConnection cnn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("textbook__Select", cnn))
                {
                    cnn.Open();

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("I_WHERE", where); cmd.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader rs = cmd.ExecuteReader();

                    Tbltextbook record = null;
                    // NUMBER is the 1-based position in reader order: the fourth row read gets 4.
                    int row_number = 1;
                    while (rs.Read())
                    {
                        record = new Tbltextbook();
                        record.NUMBER = row_number;
                        ColTbltextbook.FillRecord(rs, ref record);

                        _oLastTmpList.Add(record);
                        // A duplicate or null textbook_id makes Add throw, so DB_SELECT returns
                        // false. The record has already been appended to the list, leaving the two
                        // collections out of step.
                        _oDictionary.Add(record.key, record);
                        row_number++;
                    }
                    rs.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the procedure ran and the returned id could be read back as a
        /// string.
        /// </summary>
        public bool DB_UPDATEnINSERT(Tbltextbook record)
        {
            try
            {
                using (MySqlConnection cnn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("textbook__UpdateNInsert", cnn))
                {
                    cnn.Open();

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("I_textbook_id", record.textbook_id); cmd.Parameters["I_textbook_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_title", record.title); cmd.Parameters["I_title"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_publishing_date", record.publishing_date); cmd.Parameters["I_publishing_date"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_company_name", record.company_name); cmd.Parameters["I_company_name"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_school", record.school); cmd.Parameters["I_school"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_grade", record.grade); cmd.Parameters["I_grade"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_word_number", record.word_number); cmd.Parameters["I_word_number"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_status", record.status); cmd.Parameters["I_status"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_remark", record.remark); cmd.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;
                    // Registered as Output so the procedure can return an id, which is read back
                    // after ExecuteNonQuery.
                    cmd.Parameters.AddWithValue("O_textbook_id", record.textbook_id); cmd.Parameters["O_textbook_id"].Direction = System.Data.ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    // The cast needs a string. If the output comes back as DBNull, the cast throws
                    // after the procedure has already run, and the method returns false with the
                    // record's id unchanged.
                    record.textbook_id = (string)cmd.Parameters["O_textbook_id"].Value;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills record from the current reader row. Columns holding DBNull leave the matching
        /// property unchanged, so a fresh record keeps null, 0 or DateTime.MinValue for them.
        /// </summary>
        public static void FillRecord(MySqlDataReader rs, ref Tbltextbook record)
        {
            // The id is cast directly, so a DBNull id throws InvalidCastException and ends the
            // whole DB_SELECT with false.
            record.textbook_id = (string)rs["textbook_id"];
            if (!System.DBNull.Value.Equals(rs["title"]))
                record.title = (string)rs["title"];
            // publishing_date is a non-nullable DateTime, so a missing date cannot be told apart
            // from DateTime.MinValue once loaded.
            if (!System.DBNull.Value.Equals(rs["publishing_date"]))
                record.publishing_date = Convert.ToDateTime(rs["publishing_date"]);
            if (!System.DBNull.Value.Equals(rs["company_name"]))
                record.company_name = (string)rs["company_name"];
            if (!System.DBNull.Value.Equals(rs["school"]))
                record.school = (string)rs["school"];
            if (!System.DBNull.Value.Equals(rs["grade"]))
                record.grade = (string)rs["grade"];
            // word_number and status pass through Convert.ToInt32, which takes any numeric column
            // type and throws OverflowException beyond the int range.
            if (!System.DBNull.Value.Equals(rs["word_number"]))
                record.word_number = Convert.ToInt32(rs["word_number"]);
            if (!System.DBNull.Value.Equals(rs["status"]))
                record.status = Convert.ToInt32(rs["status"]);
            if (!System.DBNull.Value.Equals(rs["remark"]))
                record.remark = (string)rs["remark"];
            if (!System.DBNull.Value.Equals(rs["create_time"]))
                record.create_time = Convert.ToDateTime(rs["create_time"]);
            if (!System.DBNull.Value.Equals(rs["update_time"]))
                record.update_time = Convert.ToDateTime(rs["update_time"]);
        }
    }
}
