/*
 * Loads daily learning rows from MySQL through the daily_learn_info__Select stored procedure and
 * saves one record through daily_learn_info__UpdateNInsert. DB_SELECT empties oLastTmpList and
 * oDictionary, then for each row builds a Tbldaily_learn_info, numbers it, fills it with
 * FillRecord and adds it to both. The list keeps read order, and the dictionary indexes the same
 * objects by daily_learn_info_id. Each call opens and disposes its own connection, and both
 * database methods catch every exception, print it to the console and return false rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using ServerUI.DataBase;
using MySql.Data.MySqlClient;

namespace ServerUI.Database.data
{
	/// <summary>
	/// ColTbldaily_learn_info에 대한 요약 설명입니다.
	/// </summary>
	public class ColTbldaily_learn_info
    {

        // 변수 선언
        private Dictionary<string, Tbldaily_learn_info> _oDictionary;
        /// <summary>
        /// Holds the records of the latest DB_SELECT in the order the reader returned them; each is
        /// the same object stored in _oDictionary.
        /// </summary>
        private List<Tbldaily_learn_info> _oLastTmpList;

        public Dictionary<string, Tbldaily_learn_info> oDictionary
        {
            get { return _oDictionary; }
        }
        public List<Tbldaily_learn_info> oLastTmpList
        {
            get { return _oLastTmpList; }
            // Assigning a new list detaches it from _oDictionary; assigning null makes the next
            // DB_SELECT throw at Clear, which it reports by returning false.
            set { _oLastTmpList = value; }
        }



        // 생성자
        public ColTbldaily_learn_info()
        {

            _oDictionary = new Dictionary<string, Tbldaily_learn_info>();
            _oLastTmpList = new List<Tbldaily_learn_info>();
        
        }
        
        // 소멸자
        ~ColTbldaily_learn_info()
        {

            // Runs only when the object is finalized and just drops the two collection references.
            if (_oDictionary != null) _oDictionary = null;
            if (_oLastTmpList != null) _oLastTmpList = null;

        }
        
        // 셀렉트
        public bool DB_SELECT(string where)
        {
            try
            {
                // The collections are emptied before the query runs, so a failed call leaves them
                // empty or holding only the rows read before the failure.
                _oLastTmpList.Clear();
                _oDictionary.Clear();

                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                {
                    using (MySqlCommand command = new MySqlCommand("daily_learn_info__Select", connection))
                    {

                        connection.Open();

                        command.CommandType = System.Data.CommandType.StoredProcedure;

                        // In parameter
                        command.Parameters.AddWithValue("I_WHERE", where);
                        // The filter text reaches daily_learn_info__Select only as a parameter
                        // value; how it narrows the rows is decided by the procedure.
                        command.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;


                        MySqlDataReader rs = command.ExecuteReader();

                        Tbldaily_learn_info record = null;
                        // Numbering starts at 1 and follows read order: the third row read gets
                        // NUMBER 3.
                        int count = 1;
                        
                        while (rs.Read())
                        {

                            record = new Tbldaily_learn_info();
                            record.NUMBER = count; // Set append data row number


                            // FillRecord only sets properties on this instance, so the object
                            // added below is the one it filled. A repeated daily_learn_info_id
                            // makes the dictionary Add throw after the list Add, which leaves the
                            // list one record longer than the dictionary and makes the call return
                            // false.
                            FillRecord(rs, ref record);

                            // 마지막 생성된 리스트에 추가
                            _oLastTmpList.Add(record);
                            // 딕셔너리에 레코드객체 추가
                            _oDictionary.Add(record.key, record);
                            
                            count++;
                        }

                        // Closes the reader while the connection is still open; if an exception
                        // leaves the loop, this line is skipped and the using blocks still dispose
                        // the command and connection.
                        rs.Close();

                    }
                }
            }
            catch(Exception e)
            {
                // Any failure, from opening the connection to a bad cast in FillRecord, ends here,
                // and the caller sees only false.
                System.Console.WriteLine(e.ToString());
                return false;
            }

            return true;

        }

        // Update or Insert
        public bool DB_UPDATEnINSERT(Tbldaily_learn_info record )
        {
            // Every property except create_time, update_time and NUMBER is passed; whether a row
            // is updated or inserted is decided inside daily_learn_info__UpdateNInsert. A null
            // record throws NullReferenceException at the first AddWithValue, which the catch
            // turns into false.
            try
            {


                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                {
                    using (MySqlCommand command = new MySqlCommand("daily_learn_info__UpdateNInsert", connection))
                    {

                        connection.Open();

                        command.CommandType = System.Data.CommandType.StoredProcedure;

                        // In parameter
                        command.Parameters.AddWithValue("I_daily_learn_info_id", record.daily_learn_info_id);
                        command.Parameters["I_daily_learn_info_id"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_weekly_learn_info_id", record.weekly_learn_info_id);
                        command.Parameters["I_weekly_learn_info_id"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_user_id", record.user_id);
                        command.Parameters["I_user_id"].Direction = System.Data.ParameterDirection.Input;
                        // A record whose learn_day was never set sends DateTime.MinValue, the
                        // default for DateTime.
                        command.Parameters.AddWithValue("I_learn_day", record.learn_day);
                        command.Parameters["I_learn_day"].Direction = System.Data.ParameterDirection.Input;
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
                System.Console.WriteLine(e.ToString());
                return false;
            }
           
            // True means only that no exception was raised; the row count from ExecuteNonQuery is
            // not checked.
            return true;
        
        }
        


        // FillRecord
        public static void FillRecord(MySqlDataReader rs, ref Tbldaily_learn_info record )
        {

            // The id column is cast with no DBNull check, so a NULL id throws
            // InvalidCastException. For every other column a NULL leaves the record's current
            // value, which for a new record is null, 0 or DateTime.MinValue.
            record.daily_learn_info_id = (string)rs["daily_learn_info_id"];

            if (!System.DBNull.Value.Equals(rs["weekly_learn_info_id"])) 
            {
                record.weekly_learn_info_id = (string)rs["weekly_learn_info_id"];
            }

            if (!System.DBNull.Value.Equals(rs["user_id"])) 
            {
                record.user_id = (string)rs["user_id"];
            }

            if (!System.DBNull.Value.Equals(rs["learn_day"])) 
            {
                record.learn_day = Convert.ToDateTime(rs["learn_day"]);
            }

            if (!System.DBNull.Value.Equals(rs["learning_time"])) 
            {
                // Convert.ToInt32 throws OverflowException for a value outside the Int32 range,
                // which DB_SELECT reports as false.
                record.learning_time = Convert.ToInt32(rs["learning_time"]);
            }

            if (!System.DBNull.Value.Equals(rs["new_know_word"])) 
            {
                record.new_know_word = Convert.ToInt32(rs["new_know_word"]);
            }

            if (!System.DBNull.Value.Equals(rs["exam_rate"])) 
            {
                // exam_rate is kept at full precision here; the monthly loader rounds it to three
                // places.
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
