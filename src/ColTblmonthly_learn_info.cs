/*
 * Reads monthly learning summaries from MySQL with monthly_learn_info__Select and saves one with
 * monthly_learn_info__UpdateNInsert. DB_SELECT resets oLastTmpList and oDictionary, then turns
 * each row into a Tblmonthly_learn_info numbered from 1 and fills it through FillRecord. It puts
 * the same object in the list in read order and in the dictionary under its key. Connections are
 * opened per call and disposed at its end, and failures are written to the console and reported as
 * false rather than thrown.
 */
using System;
using System.Collections.Generic;
using ServerUI.DataBase;
using MySql.Data.MySqlClient;

namespace ServerUI.Database.data
{
	/// <summary>
	/// ColTblmonthly_learn_info에 대한 요약 설명입니다.
	/// </summary>
	public class ColTblmonthly_learn_info
    {

        // 변수 선언
        private Dictionary<string, Tblmonthly_learn_info> _oDictionary;
        /// <summary>
        /// The list and dictionary are filled together, so after a DB_SELECT that returned true
        /// they hold the same records.
        /// </summary>
        private List<Tblmonthly_learn_info> _oLastTmpList;

        public Dictionary<string, Tblmonthly_learn_info> oDictionary
        {
            get { return _oDictionary; }
        }
        public List<Tblmonthly_learn_info> oLastTmpList
        {
            get { return _oLastTmpList; }
            // After a caller swaps in its own list, DB_SELECT clears and refills that list
            // instead.
            set { _oLastTmpList = value; }
        }



        // 생성자
        public ColTblmonthly_learn_info()
        {

            _oDictionary = new Dictionary<string, Tblmonthly_learn_info>();
            _oLastTmpList = new List<Tblmonthly_learn_info>();
        
        }
        
        // 소멸자
        ~ColTblmonthly_learn_info()
        {

            if (_oDictionary != null) _oDictionary = null;
            // The finalizer only nulls the two fields; it releases no database resource.
            if (_oLastTmpList != null) _oLastTmpList = null;

        }
        
        // 셀렉트
        public bool DB_SELECT(string where)
        {
            try
            {
                // Both collections are emptied up front, so a false return leaves them empty or
                // partly filled rather than holding the previous query's rows.
                _oLastTmpList.Clear();
                _oDictionary.Clear();

                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                {
                    using (MySqlCommand command = new MySqlCommand("monthly_learn_info__Select", connection))
                    {

                        connection.Open();

                        command.CommandType = System.Data.CommandType.StoredProcedure;

                        // In parameter
                        command.Parameters.AddWithValue("I_WHERE", where);
                        // The filter goes to monthly_learn_info__Select as a parameter value, and
                        // the procedure applies it.
                        command.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;


                        MySqlDataReader rs = command.ExecuteReader();

                        Tblmonthly_learn_info record = null;
                        // count tags each record with its 1-based position: with four rows, NUMBER
                        // runs 1, 2, 3, 4.
                        int count = 1;
                        
                        while (rs.Read())
                        {

                            record = new Tblmonthly_learn_info();
                            record.NUMBER = count; // Set append data row number


                            // A duplicate key throws at the dictionary Add below, after the list
                            // Add, so the list ends one entry ahead and the method returns false.
                            FillRecord(rs, ref record);

                            // 마지막 생성된 리스트에 추가
                            _oLastTmpList.Add(record);
                            // 딕셔너리에 레코드객체 추가
                            _oDictionary.Add(record.key, record);
                            
                            count++;
                        }

                        // Not reached when the loop throws; the using blocks dispose the command
                        // and connection either way.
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
        public bool DB_UPDATEnINSERT(Tblmonthly_learn_info record )
        {
            // Passes eight values, which are everything FillRecord reads except create_time and
            // update_time. monthly_learn_info__UpdateNInsert decides whether this updates or
            // inserts. A null record fails at the first AddWithValue and comes back as false.
            try
            {


                using (MySqlConnection connection = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                {
                    using (MySqlCommand command = new MySqlCommand("monthly_learn_info__UpdateNInsert", connection))
                    {

                        connection.Open();

                        command.CommandType = System.Data.CommandType.StoredProcedure;

                        // In parameter
                        command.Parameters.AddWithValue("I_monthly_learn_info_id", record.monthly_learn_info_id);
                        command.Parameters["I_monthly_learn_info_id"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_user_id", record.user_id);
                        command.Parameters["I_user_id"].Direction = System.Data.ParameterDirection.Input;
                        // learn_month goes out as the string the record holds, matching how
                        // FillRecord reads it.
                        command.Parameters.AddWithValue("I_learn_month", record.learn_month);
                        command.Parameters["I_learn_month"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_learning_time", record.learning_time);
                        command.Parameters["I_learning_time"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_new_know_word", record.new_know_word);
                        command.Parameters["I_new_know_word"].Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.AddWithValue("I_exam_rate", record.exam_rate);
                        command.Parameters["I_exam_rate"].Direction = System.Data.ParameterDirection.Input;
                        // attendance_date is passed as the record's int value, the same type
                        // FillRecord produces with Convert.ToInt32.
                        command.Parameters.AddWithValue("I_attendance_date", record.attendance_date);
                        command.Parameters["I_attendance_date"].Direction = System.Data.ParameterDirection.Input;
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
           
            // Returns true once ExecuteNonQuery finishes without an exception; the affected-row
            // count is not examined.
            return true;
        
        }
        


        // FillRecord
        public static void FillRecord(MySqlDataReader rs, ref Tblmonthly_learn_info record )
        {

            // The id column has no DBNull check, so a NULL id throws InvalidCastException and
            // DB_SELECT returns false; other NULL columns leave the property at its default.
            record.monthly_learn_info_id = (string)rs["monthly_learn_info_id"];

            if (!System.DBNull.Value.Equals(rs["user_id"])) 
            {
                record.user_id = (string)rs["user_id"];
            }

            if (!System.DBNull.Value.Equals(rs["learn_month"])) 
            {
                record.learn_month = (string)rs["learn_month"];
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
                // Rounds to three decimal places, so a stored 0.87654 becomes 0.877; Math.Round
                // without a mode sends exact midpoints to the even digit.
                record.exam_rate = Math.Round(Convert.ToDouble(rs["exam_rate"]), 3);
            }

            if (!System.DBNull.Value.Equals(rs["attendance_date"])) 
            {
                // Convert.ToInt32 throws OverflowException for values outside the Int32 range,
                // which DB_SELECT catches.
                record.attendance_date = Convert.ToInt32(rs["attendance_date"]);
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
