/*
 * Reads publishing company rows through the publishing_company__Select stored procedure into
 * Tblpublishing_company objects, and writes one object back through
 * publishing_company__UpdateNInsert. DB_SELECT empties both collections, then turns each reader
 * row into a numbered record filled by FillRecord and adds it to the list and to the dictionary
 * keyed by record.key. Each database call opens and disposes its own connection. Failures are
 * printed to the console and reported as false, not thrown.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using ServerUI.DataBase;

namespace ServerUI.Database.data
{
    public class ColTblpublishing_company
    {
        /// <summary>
        /// Lookup of the last loaded records by key (company_id). It holds the same objects as
        /// _oLastTmpList, so an edit made through one is seen through the other.
        /// </summary>
        private Dictionary<string, Tblpublishing_company> _oDictionary;
        private List<Tblpublishing_company> _oLastTmpList;

        public Dictionary<string, Tblpublishing_company> oDictionary
        {
            get { return _oDictionary; }
        }

        /// <summary>
        /// Assigning a new list makes the next DB_SELECT clear and fill that list. Assigning null
        /// makes DB_SELECT fail at Clear and return false.
        /// </summary>
        public List<Tblpublishing_company> oLastTmpList
        {
            get { return _oLastTmpList; }
            set { _oLastTmpList = value; }
        }

        public ColTblpublishing_company()
        {
            _oDictionary = new Dictionary<string, Tblpublishing_company>();
            _oLastTmpList = new List<Tblpublishing_company>();
        }

        ~ColTblpublishing_company()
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
                // Clearing comes before the connection opens, so a failed connection or query
                // leaves the collections empty rather than holding the previous result.
                _oLastTmpList.Clear(); _oDictionary.Clear();
                using (MySqlConnection cnn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("publishing_company__Select", cnn))
                {
                    cnn.Open();

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("I_WHERE", where); cmd.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader rs = cmd.ExecuteReader();

                    Tblpublishing_company record = null;
                    // Row numbers are 1-based in reader order: three rows get NUMBER 1, 2 and 3.
                    int row_number = 1;
                    while (rs.Read())
                    {
                        record = new Tblpublishing_company();
                        record.NUMBER = row_number;
                        ColTblpublishing_company.FillRecord(rs, ref record);

                        _oLastTmpList.Add(record);
                        // Dictionary.Add throws on a repeated or null key, and the catch returns
                        // false. Because the list was appended first, the list then holds one
                        // record more than the dictionary, along with the rows loaded before it.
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
        /// Sends the record's six fields as inputs and reads nothing back, so create_time and
        /// update_time on the object are not refreshed by this call.
        /// </summary>
        public bool DB_UPDATEnINSERT(Tblpublishing_company record)
        {
            try
            {
                using (MySqlConnection cnn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("publishing_company__UpdateNInsert", cnn))
                {
                    cnn.Open();

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("I_company_id", record.company_id); cmd.Parameters["I_company_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_company_name", record.company_name); cmd.Parameters["I_company_name"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_email", record.email); cmd.Parameters["I_email"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_status", record.status); cmd.Parameters["I_status"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_phone_number", record.phone_number); cmd.Parameters["I_phone_number"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_remark", record.remark); cmd.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;

                    cmd.ExecuteNonQuery();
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
        /// Copies one reader row into record. A DBNull column leaves that property unchanged; for a
        /// fresh record that means null strings, 0 for status and DateTime.MinValue for the times.
        /// </summary>
        public static void FillRecord(MySqlDataReader rs, ref Tblpublishing_company record)
        {
            // company_id is cast without a DBNull check, so a null id throws InvalidCastException,
            // which DB_SELECT turns into false.
            record.company_id = (string)rs["company_id"];
            if (!System.DBNull.Value.Equals(rs["company_name"]))
                record.company_name = (string)rs["company_name"];
            if (!System.DBNull.Value.Equals(rs["email"]))
                record.email = (string)rs["email"];
            // Convert.ToInt32 accepts whatever numeric type the driver returns; a value outside
            // the int range throws OverflowException.
            if (!System.DBNull.Value.Equals(rs["status"]))
                record.status = Convert.ToInt32(rs["status"]);
            if (!System.DBNull.Value.Equals(rs["phone_number"]))
                record.phone_number = (string)rs["phone_number"];
            if (!System.DBNull.Value.Equals(rs["remark"]))
                record.remark = (string)rs["remark"];
            if (!System.DBNull.Value.Equals(rs["create_time"]))
                record.create_time = Convert.ToDateTime(rs["create_time"]);
            if (!System.DBNull.Value.Equals(rs["update_time"]))
                record.update_time = Convert.ToDateTime(rs["update_time"]);
        }
    }
}
