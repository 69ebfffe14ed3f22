/*
 * Wraps each statistics column in a private field and a property whose setter calls
 * OnPropertyChanged only when the new value differs, so bound controls refresh only on real
 * changes. ColTbluser_info creates these objects, stamps NUMBER, fills them through FillRecord and
 * indexes them by key. All column properties carry ReadOnly(true) for grids. The timestamps and
 * the self-reference property are hidden with Browsable(false).
 */
using System;
using System.ComponentModel;

namespace ServerUI.Database.data
{
    /// <summary>
    /// Bindable statistics row for one learner, keyed by user_id. FillRecord sets create_time and
    /// update_time from the database, as for the other tables.
    /// </summary>
    public class Tbluser_info : INotifyPropertyChanged
    {
        private const string tableName = "USER_INFO";

        private string _user_id;
        private string _nickname;
        private string _school;
        private string _grade;
        private DateTime _total_learn_time;
        private int _total_attendance_date;
        private int _total_know_word;
        private double _exam_rate;
        private string _remark;
        private DateTime _create_time;
        private DateTime _update_time;

        [Browsable(false)]
        public Tbluser_info oTbluser_info
        {
            // A self-reference, so a binding path can yield the whole row, for example for a
            // column that needs the object rather than one field.
            get { return this; }
        }

        [Browsable(false)]
        public string key
        {
            // Returns user_id unchanged, and ColTbluser_info.DB_SELECT needs it to be unique and
            // non-null within one result.
            get { return user_id; }
        }

        [DisplayName("아이디")]
        [ReadOnly(true)]
        public string user_id
        {
            get { return _user_id; }
            set
            {
                if (_user_id == value)
                    return;

                _user_id = value;
                OnPropertyChanged("user_id");
            }
        }

        [DisplayName("닉네임")]
        [ReadOnly(true)]
        public string nickname
        {
            get { return _nickname; }
            set
            {
                if (_nickname == value)
                    return;

                _nickname = value;
                OnPropertyChanged("nickname");
            }
        }

        [DisplayName("학교")]
        [ReadOnly(true)]
        public string school
        {
            get { return _school; }
            set
            {
                if (_school == value)
                    return;

                _school = value;
                OnPropertyChanged("school");
            }
        }

        [DisplayName("학년")]
        [ReadOnly(true)]
        public string grade
        {
            get { return _grade; }
            set
            {
                if (_grade == value)
                    return;

                _grade = value;
                OnPropertyChanged("grade");
            }
        }

        [DisplayName("총학습시간")]
        [ReadOnly(true)]
        public DateTime total_learn_time
        {
            get { return _total_learn_time; }
            set
            {
                // total_learn_time is a DateTime, and equality compares ticks, so any change of at
                // least one tick raises the event.
                if (_total_learn_time == value)
                    return;

                _total_learn_time = value;
                OnPropertyChanged("total_learn_time");
            }
        }

        [DisplayName("총출석일")]
        [ReadOnly(true)]
        public int total_attendance_date
        {
            get { return _total_attendance_date; }
            set
            {
                // Integer comparison: setting 5 again raises nothing, while setting 6 raises one
                // event named total_attendance_date.
                if (_total_attendance_date == value)
                    return;

                _total_attendance_date = value;
                OnPropertyChanged("total_attendance_date");
            }
        }

        [DisplayName("총학습단어수")]
        [ReadOnly(true)]
        public int total_know_word
        {
            get { return _total_know_word; }
            set
            {
                if (_total_know_word == value)
                    return;

                _total_know_word = value;
                OnPropertyChanged("total_know_word");
            }
        }

        [DisplayName("정답률")]
        [ReadOnly(true)]
        public double exam_rate
        {
            get { return _exam_rate; }
            set
            {
                // Double equality makes NaN unequal to itself, so assigning NaN raises
                // PropertyChanged every time, even when the field already holds NaN. 0.0 and -0.0
                // count as equal.
                if (_exam_rate == value)
                    return;

                _exam_rate = value;
                OnPropertyChanged("exam_rate");
            }
        }

        [DisplayName("비고")]
        [ReadOnly(true)]
        public string remark
        {
            get { return _remark; }
            set
            {
                if (_remark == value)
                    return;

                _remark = value;
                OnPropertyChanged("remark");
            }
        }

        [DisplayName("생성일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime create_time
        {
            get { return _create_time; }
            set
            {
                if (_create_time == value)
                    return;

                _create_time = value;
                OnPropertyChanged("create_time");
            }
        }

        [DisplayName("수정일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime update_time
        {
            get { return _update_time; }
            set
            {
                if (_update_time == value)
                    return;

                _update_time = value;
                OnPropertyChanged("update_time");
            }
        }

        PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Unsubscribing first turns a repeated subscription of the same handler into a
                // no-op, so each change reaches that handler once.
                propertyChanged -= value;
                propertyChanged += value;
            }
            remove { propertyChanged -= value; }
        }

        public void OnPropertyChanged(string propertyName)
        {
            // Reads the backing field directly and skips raising when no handler is attached.
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// ColTbluser_info sets this to the 1-based row position. No database column backs it, and
        /// changes to it are not reported through PropertyChanged.
        /// </summary>
        [DisplayName(" ")]
        public int NUMBER { get; set; }

    }
}
