/*
 * Fetches and saves vocabulary entries through the voca__Select and voca__UpdateNInsert MySQL
 * stored procedures. DB_SELECT empties its two caches, runs the select with the caller's filter
 * text and builds one Tblvoca per row through FillRecord. It stores each entry both in read order
 * and in a dictionary under the record's key. DB_UPDATEnINSERT writes one Tblvoca back over a
 * connection of its own. Neither method lets an exception escape: each prints it and returns
 * false.
 */
using System;
using System.Collections.Generic;
using ServerUI.DataBase;
using MySql.Data.MySqlClient;

namespace ServerUI.Database.data
{
    public class ColTblvoca
    {
        /// <summary>
        /// Indexed by Tblvoca.key. It holds the same instances as oLastTmpList, so editing an entry
        /// through one is visible through the other.
        /// </summary>
        private Dictionary<string, Tblvoca> _oDictionary;
        private List<Tblvoca> _oLastTmpList;
        public Dictionary<string, Tblvoca> oDictionary
        {
            get { return _oDictionary; }
        }
        /// <summary>
        /// The setter replaces the list object, and the next DB_SELECT clears only the current
        /// list. A caller still holding the old reference therefore keeps those rows.
        /// </summary>
        public List<Tblvoca> oLastTmpList
        {
            get { return _oLastTmpList; }
            set { _oLastTmpList = value; }
        }
        public ColTblvoca()
        {
            _oDictionary = new Dictionary<string, Tblvoca>();
            _oLastTmpList = new List<Tblvoca>();
        }
        ~ColTblvoca()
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
                // Emptied up front, so a false return leaves either nothing or a partial load,
                // never the previous query's rows.
                _oLastTmpList.Clear();
                _oDictionary.Clear();

                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand mySqlCommand = new MySqlCommand("voca__Select", connection))
                {
                    connection.Open();
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    // The filter string is the only argument and is handed to voca__Select
                    // unchanged.
                    mySqlCommand.Parameters.AddWithValue("I_WHERE", where);  // String
                    mySqlCommand.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader dr = mySqlCommand.ExecuteReader();
                    Tblvoca tempdata = null;
                    int nNumber = 1;
                    while (dr.Read())
                    {
                        tempdata = new Tblvoca();
                        // Row numbers count from 1 in reader order, so two returned entries get 1
                        // and 2.
                        tempdata.NUMBER = nNumber;
                        FillRecord(dr, ref tempdata);
                        _oLastTmpList.Add(tempdata);
                        // Throws on a duplicate key, which ends the load with the list one entry
                        // ahead of the dictionary; the catch turns that into false.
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

        /// <summary>
        /// Sends all editable vocabulary fields to voca__UpdateNInsert. create_time and update_time
        /// are not sent.
        /// </summary>
        public bool DB_UPDATEnINSERT(Tblvoca record)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand mySqlCommand = new MySqlCommand("voca__UpdateNInsert", connection))
                {
                    connection.Open();
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    mySqlCommand.Parameters.AddWithValue("I_voca_note_id", record.voca_note_id);  // String
                    mySqlCommand.Parameters["I_voca_note_id"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_word", record.word);  // String
                    mySqlCommand.Parameters["I_word"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_mean", record.mean);  // String
                    mySqlCommand.Parameters["I_mean"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_word_class", record.word_class);  // String
                    mySqlCommand.Parameters["I_word_class"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_overlapping_number", record.overlapping_number);
                    mySqlCommand.Parameters["I_overlapping_number"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_importance_level", record.importance_level);
                    mySqlCommand.Parameters["I_importance_level"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_sentences_example", record.sentences_example);  // String
                    mySqlCommand.Parameters["I_sentences_example"].Direction = System.Data.ParameterDirection.Input;

                    mySqlCommand.Parameters.AddWithValue("I_remark", record.remark);  // String
                    mySqlCommand.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;

                    // The row count from ExecuteNonQuery is dropped, so success means only that no
                    // exception occurred.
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
        /// Copies one reader row into the record passed by ref. Every column after the first two is
        /// optional, and a DBNull simply leaves that property as it was.
        /// </summary>
        public static void FillRecord(MySqlDataReader rs, ref Tblvoca record)
        {
            // voca_note_id and word are cast without a DBNull check, so a NULL in either throws
            // InvalidCastException and DB_SELECT returns false.
            record.voca_note_id = (string)rs["voca_note_id"];

            record.word = (string)rs["word"];

            if (!DBNull.Value.Equals(rs["mean"]))
            {
                record.mean = (string)rs["mean"];  // String
            }

            if (!DBNull.Value.Equals(rs["word_class"]))
            {
                record.word_class = (string)rs["word_class"];  // String
            }

            if (!DBNull.Value.Equals(rs["overlapping_number"]))
            {
                // Convert.ToInt32 accepts whichever numeric type the provider returns. A decimal
                // 2.5 rounds to 2 and 3.5 to 4 (round half to even), and values outside the int
                // range throw OverflowException.
                record.overlapping_number = Convert.ToInt32(rs["overlapping_number"]);
            }

            if (!DBNull.Value.Equals(rs["importance_level"]))
            {
                record.importance_level = Convert.ToInt32(rs["importance_level"]);
            }

            if (!DBNull.Value.Equals(rs["sentences_example"]))
            {
                record.sentences_example = (string)rs["sentences_example"];  // String
            }

            if (!DBNull.Value.Equals(rs["remark"]))
            {
                record.remark = (string)rs["remark"];  // String
            }

            if (!DBNull.Value.Equals(rs["create_time"]))
            {
                // Convert.ToDateTime accepts a boxed DateTime or a parsable string.
                record.create_time = Convert.ToDateTime(rs["create_time"]);
            }

            if (!DBNull.Value.Equals(rs["update_time"]))
            {
                record.update_time = Convert.ToDateTime(rs["update_time"]);
            }
        }


    }
}
