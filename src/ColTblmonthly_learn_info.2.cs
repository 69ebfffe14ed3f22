using MySql.Data.MySqlClient;
using ServerUI.Database.data;
using ServerUI.DataBase;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ServerUI.Database.data
{
    public class ColTblmonthly_learn_info
    {
        private Dictionary<string, Tblmonthly_learn_info> _oDictionary;
        private List<Tblmonthly_learn_info> _oLastTmpList;

        public Dictionary<string, Tblmonthly_learn_info> oDictionary
        {
            get { return _oDictionary; }
        }

        public List<Tblmonthly_learn_info> oLastTmpList
        {
            get { return _oLastTmpList; }
            set { _oLastTmpList = value; }
        }

        public ColTblmonthly_learn_info()
        {
            _oDictionary = new Dictionary<string, Tblmonthly_learn_info>();
            _oLastTmpList = new List<Tblmonthly_learn_info>();
        }

        ~ColTblmonthly_learn_info()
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
                _oLastTmpList.Clear(); _oDictionary.Clear();
                using (MySqlConnection cnn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("monthly_learn_info__Select", cnn))
                {
                    cnn.Open();

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("I_WHERE", where); cmd.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader rs = cmd.ExecuteReader();

                    Tblmonthly_learn_info record = null;
                    int row_number = 1;
                    while (rs.Read())
                    {
                        record = new Tblmonthly_learn_info();
                        record.NUMBER = row_number;
                        ColTblmonthly_learn_info.FillRecord(rs, ref record);

                        _oLastTmpList.Add(record);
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

        public bool DB_UPDATEnINSERT(Tblmonthly_learn_info record)
        {
            try
            {
                using (MySqlConnection cnn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("monthly_learn_info__UpdateNInsert", cnn))
                {
                    cnn.Open();

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("I_monthly_learn_info_id", record.monthly_learn_info_id); cmd.Parameters["I_monthly_learn_info_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_user_id", record.user_id); cmd.Parameters["I_user_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_learn_month", record.learn_month); cmd.Parameters["I_learn_month"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_learning_time", record.learning_time); cmd.Parameters["I_learning_time"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_new_know_word", record.new_know_word); cmd.Parameters["I_new_know_word"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_exam_rate", record.exam_rate); cmd.Parameters["I_exam_rate"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_attendance_date", record.attendance_date); cmd.Parameters["I_attendance_date"].Direction = System.Data.ParameterDirection.Input;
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

        public static void FillRecord(MySqlDataReader rs, ref Tblmonthly_learn_info record)
        {
            record.monthly_learn_info_id = ((string)(rs["monthly_learn_info_id"]));
            if (!(System.DBNull.Value.Equals(rs["user_id"])))
                record.user_id = ((string)(rs["user_id"]));
            if (!(System.DBNull.Value.Equals(rs["learn_month"])))
                record.learn_month = ((string)(rs["learn_month"]));
            if (!(System.DBNull.Value.Equals(rs["learning_time"])))
                record.learning_time = Convert.ToInt32(rs["learning_time"]);
            if (!(System.DBNull.Value.Equals(rs["new_know_word"])))
                record.new_know_word = Convert.ToInt32(rs["new_know_word"]);
            if (!(System.DBNull.Value.Equals(rs["exam_rate"])))
                record.exam_rate = Math.Round(Convert.ToDouble(rs["exam_rate"]), 3);
            if (!(System.DBNull.Value.Equals(rs["attendance_date"])))
                record.attendance_date = Convert.ToInt32(rs["attendance_date"]);
            if (!(System.DBNull.Value.Equals(rs["remark"])))
                record.remark = ((string)(rs["remark"]));
            if (!(System.DBNull.Value.Equals(rs["create_time"])))
                record.create_time = Convert.ToDateTime(rs["create_time"]);
            if (!(System.DBNull.Value.Equals(rs["update_time"])))
                record.update_time = Convert.ToDateTime(rs["update_time"]);
        }
    }
}
