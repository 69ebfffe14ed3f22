/*
 * Maps rows of a vocabulary database (words, notes, units) and weekly learning data to bindable
 * objects, and moves them to and from MySQL through stored procedures. Each row class keeps its
 * values in private fields and raises PropertyChanged only when a setter receives a different
 * value. Grids and property browsers read the attributes on these properties to label them, lock
 * them or hide them. Each collection class has DB_SELECT, which clears its two caches, reads every
 * returned row, numbers it from 1, fills it through its static FillRecord, and stores it both in a
 * list and in a dictionary under the row's key. DB_UPDATEnINSERT sends one record's fields to an
 * update-or-insert procedure; the note and unit versions copy the id that comes back into the
 * record. Any exception is written to the console and turned into a false return.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MySql.Data.MySqlClient;
using ServerUI.DataBase;

namespace ServerUI.Database.data
{
    /// <summary>
    /// A single vocabulary row for binding. Each property carries a display label and is read-only
    /// in property grids. Its key joins the note id and the word, so the same word can appear under
    /// several notes and still get distinct keys.
    /// </summary>
    public class Tblvoca : INotifyPropertyChanged
    {
        const String tableName = "voca";

        #region Field
        /// <summary>
        /// Strings start as null, the ints as 0 and the DateTimes as default(DateTime). A field
        /// keeps that value until its setter assigns a different one.
        /// </summary>
        string _voca_note_id = null;
        string _word = null;
        string _mean = null;
        string _word_class = null;
        int _overlapping_number = 0;
        int _importance_level = 0;
        string _sentences_example = null;
        string _remark = null;
        DateTime _create_time;
        DateTime _update_time;
        #endregion

        [Browsable(false)]
        public Tblvoca oTblvoca => this;
        /// <summary>
        /// Built on every read from the two current values. Note "N1" with word "apple" gives
        /// "N1_apple"; a null note id is concatenated as empty, so a null id with "apple" gives
        /// "_apple".
        /// </summary>
        [Browsable(false)]
        public String key => voca_note_id + "_" + word;


        /// <summary>
        /// DisplayName sets the caption that grids and property grids show, and ReadOnly(true)
        /// stops editing there; both leave the C# setter usable from code.
        /// </summary>
        [DisplayName("노트ID")]
        [ReadOnly(true)]
        public string voca_note_id
        {
            get { return _voca_note_id; }
            // The early return means assigning an equal value raises no event. String == compares
            // text, so a different string object holding the same characters also counts as
            // unchanged.
            set { if (_voca_note_id == value) return; _voca_note_id = value; OnPropertyChanged("voca_note_id"); }
        }

        [DisplayName("단어")]
        [ReadOnly(true)]
        public string word
        {
            get { return _word; }
            set { if (_word == value) return; _word = value; OnPropertyChanged("word"); }
        }

        [DisplayName("뜻")]
        [ReadOnly(true)]
        public string mean
        {
            get { return _mean; }
            set { if (_mean == value) return; _mean = value; OnPropertyChanged("mean"); }
        }

        [DisplayName("품사")]
        [ReadOnly(true)]
        public string word_class
        {
            get { return _word_class; }
            set { if (_word_class == value) return; _word_class = value; OnPropertyChanged("word_class"); }
        }

        [DisplayName("중복수")]
        [ReadOnly(true)]
        public int overlapping_number
        {
            get { return _overlapping_number; }
            set { if (_overlapping_number == value) return; _overlapping_number = value; OnPropertyChanged("overlapping_number"); }
        }

        [DisplayName("중요도")]
        [ReadOnly(true)]
        public int importance_level
        {
            get { return _importance_level; }
            set { if (_importance_level == value) return; _importance_level = value; OnPropertyChanged("importance_level"); }
        }

        [DisplayName("예제")]
        [ReadOnly(true)]
        public string sentences_example
        {
            get { return _sentences_example; }
            set { if (_sentences_example == value) return; _sentences_example = value; OnPropertyChanged("sentences_example"); }
        }

        [DisplayName("비고")]
        [ReadOnly(true)]
        public string remark
        {
            get { return _remark; }
            set { if (_remark == value) return; _remark = value; OnPropertyChanged("remark"); }
        }

        /// <summary>
        /// Browsable(false) hides this from grids and property browsers, but the property still
        /// holds and notifies its value.
        /// </summary>
        [DisplayName("생성일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime create_time
        {
            get { return _create_time; }
            // DateTime == compares ticks only, so a value that differs from the stored one only in
            // Kind is treated as unchanged and raises no event.
            set { if (_create_time == value) return; _create_time = value; OnPropertyChanged("create_time"); }
        }

        [DisplayName("수정일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime update_time
        {
            get { return _update_time; }
            set { if (_update_time == value) return; _update_time = value; OnPropertyChanged("update_time"); }
        }

        #region PropertyChange
        /// <summary>
        /// Backing delegate for the custom PropertyChanged event; it stays null while no handler is
        /// attached.
        /// </summary>
        PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// 속성값이 변경될 때 발생하는 이벤트
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Removing the handler before adding it means a handler attached twice is still stored
            // once and runs once per change. Removing a handler that was never attached does
            // nothing.
            add { propertyChanged -= value; propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        /// <summary>
        /// Public, so code outside the class can raise the notification for any property name. It
        /// passes this instance as sender and does nothing when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        /// <summary>
        /// A plain auto-property with no change notification, meant to hold a row's position in a
        /// listing. The single-space DisplayName gives its column a blank caption.
        /// </summary>
        [DisplayName(" ")]
        public int NUMBER { get; set; }
    }
    /// <summary>
    /// Cache of voca_note rows loaded by DB_SELECT. It keeps them in read order in oLastTmpList and
    /// by voca_note_id in oDictionary, and both refer to the same record objects.
    /// </summary>
    public class ColTblvoca_note
    {
        Dictionary<String, Tblvoca_note> _oDictionary;
        List<Tblvoca_note> _oLastTmpList;

        public Dictionary<String, Tblvoca_note> oDictionary => _oDictionary;
        /// <summary>
        /// Callers can swap in their own list, and the next DB_SELECT clears and refills that list.
        /// If the list is set to null, Clear throws inside the try and DB_SELECT returns false.
        /// </summary>
        public List<Tblvoca_note> oLastTmpList { get { return _oLastTmpList; } set { _oLastTmpList = value; } }

        public ColTblvoca_note()
        {
            this._oDictionary = new Dictionary<string, Tblvoca_note>();
            this._oLastTmpList = new List<Tblvoca_note>();
        }

        /// <summary>
        /// Finalizer that nulls both collection fields, skipping any field that is already null.
        /// </summary>
        ~ColTblvoca_note()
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

        /// <summary>
        /// Returns true once all rows are read. Any failure, whether in opening the connection,
        /// running the procedure, casting a column or adding a duplicate key, is printed and
        /// returns false, and the caches keep whatever rows were added before the failure.
        /// </summary>
        public bool DB_SELECT(String where)
        {
            try
            {
                // Both caches are cleared first and inside the try, so a failed load leaves them
                // empty or partly filled, never holding rows from the previous load.
                this._oLastTmpList.Clear();
                this._oDictionary.Clear();

                using (MySqlConnection cn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("voca_note__Select", cn))
                {
                    cn.Open();
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    // The filter string goes to the procedure unchanged as its only input,
                    // I_WHERE.
                    cmd.Parameters.AddWithValue("I_WHERE", where);
                    cmd.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader rs = cmd.ExecuteReader();
                    Tblvoca_note record = null;
                    // Row numbers start at 1, so the third row read gets NUMBER 3.
                    int number = 1;

                    while (rs.Read())
                    {
                        record = new Tblvoca_note();
                        record.NUMBER = number;
                        // FillRecord has to run before the dictionary Add, because the key is
                        // voca_note_id, which is null until FillRecord sets it, and Dictionary.Add
                        // throws on a null key.
                        FillRecord(rs, ref record);
                        this._oLastTmpList.Add(record);
                        // Add throws on a duplicate key. With rows A, B, A the list already holds
                        // A, B, A when the second A fails, the dictionary holds A and B, and the
                        // method returns false.
                        this._oDictionary.Add(record.key, record);
                        number++;
                    }
                    // The reader is closed explicitly before the using blocks dispose the command
                    // and the connection.
                    rs.Close();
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
        /// Writes one note through voca_note__UpdateNInsert. On success the record's voca_note_id
        /// is replaced with the procedure's output. On an exception it returns false, and the id
        /// stays as it was unless the failure happens at the final cast.
        /// </summary>
        public bool DB_UPDATEnINSERT(Tblvoca_note record)
        {
            try
            {
                using (MySqlConnection cn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("voca_note__UpdateNInsert", cn))
                {
                    cn.Open();
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // The names must match the procedure's parameter names. AddWithValue takes
                    // each parameter's type from the runtime value.
                    cmd.Parameters.AddWithValue("I_voca_unit_id", record.voca_unit_id);
                    cmd.Parameters["I_voca_unit_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_voca_note_id", record.voca_note_id);
                    cmd.Parameters["I_voca_note_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_word_number", record.word_number);
                    cmd.Parameters["I_word_number"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_type", record.type);
                    cmd.Parameters["I_type"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_remark", record.remark);
                    cmd.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;

                    // The output parameter returns the id of the row written, a new one when the
                    // record's id is empty, and it is copied into the record after execution.
                    cmd.Parameters.AddWithValue("O_voca_note_id", record.voca_note_id);
                    cmd.Parameters["O_voca_note_id"].Direction = System.Data.ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    // Setting the value through the property raises PropertyChanged only when the
                    // returned id differs. The cast expects a string, so a DBNull output throws
                    // here, after the procedure has already run, and the method returns false.
                    record.voca_note_id = (string)cmd.Parameters["O_voca_note_id"].Value;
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
        /// Copies the current reader row into record. voca_note_id is cast with no DBNull check, so
        /// a NULL id throws InvalidCastException. A NULL in any other column is skipped, and that
        /// property keeps its current value, which for a new record is its default.
        /// </summary>
        public static void FillRecord(MySqlDataReader rs, ref Tblvoca_note record)
        {
            record.voca_note_id = (string)rs["voca_note_id"];
            if (!DBNull.Value.Equals(rs["voca_unit_id"]))
            {
                record.voca_unit_id = (string)rs["voca_unit_id"];
            }
            if (!DBNull.Value.Equals(rs["word_number"]))
            {
                // Convert.ToInt32 accepts any numeric column type, but a value outside the int
                // range, such as 3000000000, throws OverflowException, and DB_SELECT then returns
                // false.
                record.word_number = Convert.ToInt32(rs["word_number"]);
            }
            if (!DBNull.Value.Equals(rs["type"]))
            {
                record.type = (string)rs["type"];
            }
            if (!DBNull.Value.Equals(rs["remark"]))
            {
                record.remark = (string)rs["remark"];
            }
            if (!DBNull.Value.Equals(rs["create_time"]))
            {
                // Convert.ToDateTime turns the column value into a DateTime. A value it cannot
                // convert throws, which also ends the load with false.
                record.create_time = Convert.ToDateTime(rs["create_time"]);
            }
            if (!DBNull.Value.Equals(rs["update_time"]))
            {
                record.update_time = Convert.ToDateTime(rs["update_time"]);
            }
        }
    }
    /// <summary>
    /// A single voca_note row for binding, built on the same pattern as Tblvoca. Its key is the
    /// note id alone, which is the key ColTblvoca_note uses in its dictionary.
    /// </summary>
    public class Tblvoca_note : INotifyPropertyChanged
    {
        const String tableName = "voca_note";

        #region Field
        string _voca_note_id = null;
        string _voca_unit_id = null;
        int _word_number = 0;
        string _type = null;
        string _remark = null;
        DateTime _create_time;
        DateTime _update_time;
        #endregion

        [Browsable(false)]
        public Tblvoca_note oTblvoca_note => this;
        /// <summary>
        /// Equals voca_note_id, so it is null until the id is set. Each loaded note must have a
        /// distinct id, or the dictionary Add in DB_SELECT fails.
        /// </summary>
        [Browsable(false)]
        public String key => voca_note_id;


        [DisplayName("노트ID")]
        [ReadOnly(true)]
        public string voca_note_id
        {
            get { return _voca_note_id; }
            set { if (_voca_note_id == value) return; _voca_note_id = value; OnPropertyChanged("voca_note_id"); }
        }

        [DisplayName("유닛ID")]
        [ReadOnly(true)]
        public string voca_unit_id
        {
            get { return _voca_unit_id; }
            set { if (_voca_unit_id == value) return; _voca_unit_id = value; OnPropertyChanged("voca_unit_id"); }
        }

        [DisplayName("단어수")]
        [ReadOnly(true)]
        public int word_number
        {
            get { return _word_number; }
            set { if (_word_number == value) return; _word_number = value; OnPropertyChanged("word_number"); }
        }

        [DisplayName("타입")]
        [ReadOnly(true)]
        public string type
        {
            get { return _type; }
            set { if (_type == value) return; _type = value; OnPropertyChanged("type"); }
        }

        [DisplayName("비고")]
        [ReadOnly(true)]
        public string remark
        {
            get { return _remark; }
            set { if (_remark == value) return; _remark = value; OnPropertyChanged("remark"); }
        }

        [DisplayName("생성일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime create_time
        {
            get { return _create_time; }
            set { if (_create_time == value) return; _create_time = value; OnPropertyChanged("create_time"); }
        }

        [DisplayName("수정일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime update_time
        {
            get { return _update_time; }
            set { if (_update_time == value) return; _update_time = value; OnPropertyChanged("update_time"); }
        }

        #region PropertyChange
        PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// 속성값이 변경될 때 발생하는 이벤트
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Removing the handler first keeps one entry per handler, however often the same
            // handler is attached.
            add { propertyChanged -= value; propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        /// <summary>
        /// ColTblvoca_note.DB_SELECT sets this to the row's 1-based read position; it raises no
        /// change event.
        /// </summary>
        [DisplayName(" ")]
        public int NUMBER { get; set; }
    }
    /// <summary>
    /// Cache of voca_unit rows, filled by DB_SELECT in read order in the list and keyed by
    /// voca_unit_id in the dictionary.
    /// </summary>
    public class ColTblvoca_unit
    {
        Dictionary<String, Tblvoca_unit> _oDictionary;
        List<Tblvoca_unit> _oLastTmpList;

        public Dictionary<String, Tblvoca_unit> oDictionary => _oDictionary;
        public List<Tblvoca_unit> oLastTmpList { get { return _oLastTmpList; } set { _oLastTmpList = value; } }

        public ColTblvoca_unit()
        {
            this._oDictionary = new Dictionary<string, Tblvoca_unit>();
            this._oLastTmpList = new List<Tblvoca_unit>();
        }

        ~ColTblvoca_unit()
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

        /// <summary>
        /// Uses the same load sequence as the note collection, but calls voca_unit__Select. Two
        /// rows with the same voca_unit_id make the Add fail and the method return false.
        /// </summary>
        public bool DB_SELECT(String where)
        {
            try
            {
                // Cleared before connecting, so a failed load never leaves units from the previous
                // load.
                this._oLastTmpList.Clear();
                this._oDictionary.Clear();

                using (MySqlConnection cn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("voca_unit__Select", cn))
                {
                    cn.Open();
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("I_WHERE", where);
                    cmd.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader rs = cmd.ExecuteReader();
                    Tblvoca_unit record = null;
                    int number = 1;

                    while (rs.Read())
                    {
                        record = new Tblvoca_unit();
                        record.NUMBER = number;
                        // FillRecord sets voca_unit_id, which the key depends on, so it must run
                        // before the dictionary Add.
                        FillRecord(rs, ref record);
                        this._oLastTmpList.Add(record);
                        this._oDictionary.Add(record.key, record);
                        number++;
                    }
                    rs.Close();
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
        /// Sends the unit's id, textbook id, title, word count, type and remark to
        /// voca_unit__UpdateNInsert. create_time and update_time are not sent.
        /// </summary>
        public bool DB_UPDATEnINSERT(Tblvoca_unit record)
        {
            try
            {
                using (MySqlConnection cn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("voca_unit__UpdateNInsert", cn))
                {
                    cn.Open();
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("I_voca_unit_id", record.voca_unit_id);
                    cmd.Parameters["I_voca_unit_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_textbook_id", record.textbook_id);
                    cmd.Parameters["I_textbook_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_title", record.title);
                    cmd.Parameters["I_title"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_word_number", record.word_number);
                    cmd.Parameters["I_word_number"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_type", record.type);
                    cmd.Parameters["I_type"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_remark", record.remark);
                    cmd.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;

                    // The output value is copied into the record after ExecuteNonQuery, so a new
                    // unit id produced by the procedure reaches the record.
                    cmd.Parameters.AddWithValue("O_voca_unit_id", record.voca_unit_id);
                    cmd.Parameters["O_voca_unit_id"].Direction = System.Data.ParameterDirection.Output;

                    cmd.ExecuteNonQuery();
                    // A DBNull output fails this cast after the procedure has already run, which
                    // gives false; otherwise the record takes the returned unit id.
                    record.voca_unit_id = (string)cmd.Parameters["O_voca_unit_id"].Value;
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
        /// voca_unit_id is required: it is cast without a DBNull check. Every other column is
        /// copied only when it is not NULL.
        /// </summary>
        public static void FillRecord(MySqlDataReader rs, ref Tblvoca_unit record)
        {
            record.voca_unit_id = (string)rs["voca_unit_id"];
            if (!DBNull.Value.Equals(rs["textbook_id"]))
            {
                record.textbook_id = (string)rs["textbook_id"];
            }
            if (!DBNull.Value.Equals(rs["title"]))
            {
                record.title = (string)rs["title"];
            }
            if (!DBNull.Value.Equals(rs["word_number"]))
            {
                // A word count beyond the int range throws OverflowException and stops the load.
                record.word_number = Convert.ToInt32(rs["word_number"]);
            }
            if (!DBNull.Value.Equals(rs["type"]))
            {
                record.type = (string)rs["type"];
            }
            if (!DBNull.Value.Equals(rs["remark"]))
            {
                record.remark = (string)rs["remark"];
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
    /// <summary>
    /// A single unit row for binding. Its key is voca_unit_id, matching the dictionary key in
    /// ColTblvoca_unit.
    /// </summary>
    public class Tblvoca_unit : INotifyPropertyChanged
    {
        const String tableName = "VOCA_UNIT";

        #region Field
        string _voca_unit_id = null;
        string _textbook_id = null;
        string _title = null;
        int _word_number = 0;
        string _type = null;
        string _remark = null;
        DateTime _create_time;
        DateTime _update_time;
        #endregion

        [Browsable(false)]
        public Tblvoca_unit oTblvoca_unit => this;
        /// <summary>
        /// Null until voca_unit_id is set, which is why FillRecord runs before the record goes into
        /// the dictionary.
        /// </summary>
        [Browsable(false)]
        public String key => voca_unit_id;


        [DisplayName("유닛ID")]
        [ReadOnly(true)]
        public string voca_unit_id
        {
            get { return _voca_unit_id; }
            set { if (_voca_unit_id == value) return; _voca_unit_id = value; OnPropertyChanged("voca_unit_id"); }
        }

        [DisplayName("교과서ID")]
        [ReadOnly(true)]
        public string textbook_id
        {
            get { return _textbook_id; }
            set { if (_textbook_id == value) return; _textbook_id = value; OnPropertyChanged("textbook_id"); }
        }

        [DisplayName("제목")]
        [ReadOnly(true)]
        public string title
        {
            get { return _title; }
            set { if (_title == value) return; _title = value; OnPropertyChanged("title"); }
        }

        [DisplayName("단어수")]
        [ReadOnly(true)]
        public int word_number
        {
            get { return _word_number; }
            set { if (_word_number == value) return; _word_number = value; OnPropertyChanged("word_number"); }
        }

        [DisplayName("타입")]
        [ReadOnly(true)]
        public string type
        {
            get { return _type; }
            set { if (_type == value) return; _type = value; OnPropertyChanged("type"); }
        }

        [DisplayName("비고")]
        [ReadOnly(true)]
        public string remark
        {
            get { return _remark; }
            set { if (_remark == value) return; _remark = value; OnPropertyChanged("remark"); }
        }

        [DisplayName("생성일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime create_time
        {
            get { return _create_time; }
            set { if (_create_time == value) return; _create_time = value; OnPropertyChanged("create_time"); }
        }

        [DisplayName("수정일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime update_time
        {
            get { return _update_time; }
            set { if (_update_time == value) return; _update_time = value; OnPropertyChanged("update_time"); }
        }

        #region PropertyChange
        PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// 속성값이 변경될 때 발생하는 이벤트
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Removing the handler before adding it means the same handler is never stored twice.
            add { propertyChanged -= value; propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        /// <summary>
        /// Set by ColTblvoca_unit.DB_SELECT to the row's 1-based read position.
        /// </summary>
        [DisplayName(" ")]
        public int NUMBER { get; set; }
    }
    /// <summary>
    /// Cache of weekly learning rows loaded from weekly_learn_info__Select, held in read order in a
    /// list and in a dictionary under each record's key. It follows the same clear, read, number
    /// and add sequence as the other collection classes.
    /// </summary>
    public class ColTblweekly_learn_info
    {
        Dictionary<String, Tblweekly_learn_info> _oDictionary;
        List<Tblweekly_learn_info> _oLastTmpList;

        public Dictionary<String, Tblweekly_learn_info> oDictionary => _oDictionary;
        public List<Tblweekly_learn_info> oLastTmpList { get { return _oLastTmpList; } set { _oLastTmpList = value; } }

        public ColTblweekly_learn_info()
        {
            this._oDictionary = new Dictionary<string, Tblweekly_learn_info>();
            this._oLastTmpList = new List<Tblweekly_learn_info>();
        }

        ~ColTblweekly_learn_info()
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

        public bool DB_SELECT(String where)
        {
            try
            {
                // Both caches are emptied first, so after a failure they never mix old rows with
                // new ones.
                this._oLastTmpList.Clear();
                this._oDictionary.Clear();

                using (MySqlConnection cn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("weekly_learn_info__Select", cn))
                {
                    cn.Open();
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("I_WHERE", where);
                    cmd.Parameters["I_WHERE"].Direction = System.Data.ParameterDirection.Input;

                    MySqlDataReader rs = cmd.ExecuteReader();
                    Tblweekly_learn_info record = null;
                    int number = 1;

                    while (rs.Read())
                    {
                        record = new Tblweekly_learn_info();
                        record.NUMBER = number;
                        FillRecord(rs, ref record);
                        this._oLastTmpList.Add(record);
                        // A key that repeats in the result set, or a null key, makes Add throw,
                        // and the method returns false with the rows read so far.
                        this._oDictionary.Add(record.key, record);
                        number++;
                    }
                    rs.Close();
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
        /// Sends the ids, week, learning time, new word count, exam rate, attendance value and
        /// remark. There is no output parameter, so this call never changes the record. user_id and
        /// both timestamps are not sent.
        /// </summary>
        public bool DB_UPDATEnINSERT(Tblweekly_learn_info record)
        {
            try
            {
                using (MySqlConnection cn = new MySqlConnection(DBMsSQLConnection.GetConnectionString()))
                using (MySqlCommand cmd = new MySqlCommand("weekly_learn_info__UpdateNInsert", cn))
                {
                    cn.Open();
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("I_weekly_learn_info_id", record.weekly_learn_info_id);
                    cmd.Parameters["I_weekly_learn_info_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_monthly_learn_info_id", record.monthly_learn_info_id);
                    cmd.Parameters["I_monthly_learn_info_id"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_learn_week", record.learn_week);
                    cmd.Parameters["I_learn_week"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_learning_time", record.learning_time);
                    cmd.Parameters["I_learning_time"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_new_know_word", record.new_know_word);
                    cmd.Parameters["I_new_know_word"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_exam_rate", record.exam_rate);
                    cmd.Parameters["I_exam_rate"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_attendance_date", record.attendance_date);
                    cmd.Parameters["I_attendance_date"].Direction = System.Data.ParameterDirection.Input;
                    cmd.Parameters.AddWithValue("I_remark", record.remark);
                    cmd.Parameters["I_remark"].Direction = System.Data.ParameterDirection.Input;

                    // The affected-row count is discarded, so true only means the procedure ran
                    // without throwing.
                    cmd.ExecuteNonQuery();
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
        /// weekly_learn_info_id is cast with no DBNull check and must be present. Unlike the update
        /// method, this also reads user_id. NULL columns leave the record's values as they are.
        /// </summary>
        public static void FillRecord(MySqlDataReader rs, ref Tblweekly_learn_info record)
        {
            record.weekly_learn_info_id = (string)rs["weekly_learn_info_id"];
            if (!DBNull.Value.Equals(rs["monthly_learn_info_id"]))
            {
                record.monthly_learn_info_id = (string)rs["monthly_learn_info_id"];
            }
            if (!DBNull.Value.Equals(rs["learn_week"]))
            {
                record.learn_week = (string)rs["learn_week"];
            }
            if (!DBNull.Value.Equals(rs["user_id"]))
            {
                record.user_id = (string)rs["user_id"];
            }
            if (!DBNull.Value.Equals(rs["learning_time"]))
            {
                record.learning_time = Convert.ToInt32(rs["learning_time"]);
            }
            if (!DBNull.Value.Equals(rs["new_know_word"]))
            {
                record.new_know_word = Convert.ToInt32(rs["new_know_word"]);
            }
            if (!DBNull.Value.Equals(rs["exam_rate"]))
            {
                record.exam_rate = Convert.ToDouble(rs["exam_rate"]);
            }
            if (!DBNull.Value.Equals(rs["attendance_date"]))
            {
                // attendance_date is read as an int, so a non-numeric value makes Convert.ToInt32
                // throw and the load return false.
                record.attendance_date = Convert.ToInt32(rs["attendance_date"]);
            }
            if (!DBNull.Value.Equals(rs["remark"]))
            {
                record.remark = (string)rs["remark"];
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
}//namespace close
