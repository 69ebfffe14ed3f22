/*
 * Reads learn_info rows through the learn_info__Select procedure into a list and a dictionary that
 * share the same Tbllearn_info objects, and writes one record back through
 * learn_info__UpdateNInsert. DB_SELECT clears both collections, then numbers each row from 1 and
 * fills it via FillRecord. It stores each record in the list in read order and in the dictionary
 * by learn_info_id. Every call uses its own connection, disposed when the call ends, and any
 * exception is printed to the console and turned into a false return.
 */
using System;
using System.Collections.Generic;
using ServerUI.DataBase;
using MySql.Data.MySqlClient;

namespace ServerUI.Database.data
{
	/// <summary>
	/// ColTbllearn_info에 대한 요약 설명입니다.
	/// </summary>
	public class ColTbllearn_info
    {

        // 변수 선언
        private Dictionary<string, Tbllearn_info> _oDictionary;
        /// <summary>
        /// Holds the same objects as _oDictionary's values, in reader order; the whole list can be
        /// replaced only through the setter below.
        /// </summary>
        private List<Tbllearn_info> _oLastTmpList;

        public Dictionary<string, Tbllearn_info> oDictionary
        {
            get { return _oDictionary; }
        }
        public List<Tbllearn_info> oLastTmpList
        {
            get { return _oLastTmpList; }
            // The next DB_SELECT clears and refills a caller-supplied list, and until then that
            // list does not match _oDictionary.
            set { _oLastTmpList = value; }
        }



        // 생성자
        public ColTbllearn_info()
        {

            _oDictionary = new Dictionary<string, Tbllearn_info>();
            _oLastTmpList = new List<Tbllearn_info>();
        
        }
        
        // 소멸자
        ~ColTbllearn_info()
        {

            if (_oDictionary != null) _oDictionary = null;
            if (_oLastTmpList != null) _oLastTmpList = null;

        }
        
        // 셀렉트
        public bool DB_SELECT(string where)
        {
            try
            {
                // Because clearing comes first, a caller that reads the collections after a false
                // return sees an empty or partial result, not the previous one.
                _oLastTmpList.Clear();
                _oDictionary.Clear();

                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                {
                    using (MySqlCommand command = new MySqlCommand("learn_info__Select", connection))
                    {

                        connection.Open();

                        command.CommandType = System.Data.CommandType.StoredProcedure;

                        // In parameter
                        command.Parameters.AddWithValue("I_WHERE", where);
                        // The filter string is handed over as given; this class neither builds nor
                        // checks it.
                        command.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;


                        MySqlDataReader rs = command.ExecuteReader();

                        Tbllearn_info record = null;
                        int count = 1;
                        
                        while (rs.Read())
                        {

                            record = new Tbllearn_info();
                            record.NUMBER = count; // Set append data row number


                            // If learn_info_id repeats, the list already holds the record when the
                            // dictionary Add throws, so the two collections differ by one and the
                            // method returns false.
                            FillRecord(rs, ref record);

                            // 마지막 생성된 리스트에 추가
                            _oLastTmpList.Add(record);
                            // 딕셔너리에 레코드객체 추가
                            _oDictionary.Add(record.key, record);
                            
                            count++;
                        }

                        // This line is skipped when an exception leaves the loop; the using blocks
                        // still dispose the command and connection.
                        rs.Close();

                    }
                }
            }
            catch(Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return false;
            }

            return true;

        }

        // Update or Insert
        public bool DB_UPDATEnINSERT(Tbllearn_info record )
        {
            // Sends seven values: learn_info_id, day_learn_info_id, voca_note_id, learning_time,
            // new_know_word, exam_rate and remark. The other fields FillRecord reads are not
            // passed. Whether this updates or inserts is decided by learn_info__UpdateNInsert.
            try
            {


                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                {
                    using (MySqlCommand command = new MySqlCommand("learn_info__UpdateNInsert", connection))
                    {

                        connection.Open();

                        command.CommandType = System.Data.CommandType.StoredProcedure;

                        // In parameter
                        command.Parameters.AddWithValue("I_learn_info_id", record.learn_info_id);
                        command.Parameters["I_learn_info_id"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_day_learn_info_id", record.day_learn_info_id);
                        command.Parameters["I_day_learn_info_id"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_voca_note_id", record.voca_note_id);
                        command.Parameters["I_voca_note_id"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_learning_time", record.learning_time);
                        command.Parameters["I_learning_time"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_new_know_word", record.new_know_word);
                        command.Parameters["I_new_know_word"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_exam_rate", record.exam_rate);
                        command.Parameters["I_exam_rate"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_remark", record.remark);
                        command.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;

                        // Execute
                        command.ExecuteNonQuery();


                    }
                }
            }
            catch (Exception e)
            {
                // A null record or a failure in the procedure lands here as false, with details
                // only on the console.
                System.Console.WriteLine(e.ToString());
                return false;
            }
           
            return true;
        
        }
        


        // FillRecord
        public static void FillRecord(MySqlDataReader rs, ref Tbllearn_info record )
        {

            // learn_info_id is the only column read without a DBNull check; a NULL there throws
            // InvalidCastException and aborts the whole DB_SELECT.
            record.learn_info_id = (string)rs["learn_info_id"];

            // A NULL in a checked column leaves the property at its default, so a NULL user_id
            // stays null and a NULL learning_time stays 0.
            if (!System.DBNull.Value.Equals(rs["day_learn_info_id"])) 
            {
                record.day_learn_info_id = (string)rs["day_learn_info_id"];
            }

            if (!System.DBNull.Value.Equals(rs["voca_note_id"])) 
            {
                record.voca_note_id = (string)rs["voca_note_id"];
            }

            if (!System.DBNull.Value.Equals(rs["user_id"])) 
            {
                record.user_id = (string)rs["user_id"];
            }

            if (!System.DBNull.Value.Equals(rs["learning_time"])) 
            {
                record.learning_time = Convert.ToInt32(rs["learning_time"]);
            }

            if (!System.DBNull.Value.Equals(rs["new_know_word"])) 
            {
                record.new_know_word = Convert.ToInt32(rs["new_know_word"]);
            }

            if (!System.DBNull.Value.Equals(rs["exam_rate"])) 
            {
                record.exam_rate = Convert.ToDouble(rs["exam_rate"]);
            }

            if (!System.DBNull.Value.Equals(rs["remark"])) 
            {
                record.remark = (string)rs["remark"];
            }

            if (!System.DBNull.Value.Equals(rs["create_time"])) 
            {
                record.create_time = Convert.ToDateTime(rs["create_time"]);
            }

            if (!System.DBNull.Value.Equals(rs["update_time"])) 
            {
                record.update_time = Convert.ToDateTime(rs["update_time"]);
            }

        }



    }

}
