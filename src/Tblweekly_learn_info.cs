/*
 * Holds one row of the weekly_learn_info table as a bindable record: each column is a private
 * field behind a property whose setter ignores an unchanged value and otherwise stores it and
 * raises PropertyChanged with the column's name. The attributes shape how grids and property
 * editors show it: DisplayName sets the label, ReadOnly(true) keeps editors from changing a
 * column, and Browsable(false) hides the self reference, the key and the two timestamps. A custom
 * event accessor keeps a handler from being attached twice, so each change reaches each subscriber
 * once.
 */
using System;
using System.ComponentModel;

namespace ServerUI.Database.data
{
    public class Tblweekly_learn_info : INotifyPropertyChanged
    {
        //table name
        private const string tableName = "weekly_learn_info";
        //id
        private string _weekly_learn_info_id;
        private string _monthly_learn_info_id;
        private string _user_id;
        private string _learn_week;
        private int _learning_time;
        private int _new_know_word;
        /// <summary>
        /// exam_rate is compared with == in its setter, so only a bit-for-bit equal double counts
        /// as no change.
        /// </summary>
        private double _exam_rate;
        private int _attendance_date;
        private string _remark;
        /// <summary>
        /// Non-nullable, so an unset time reads as DateTime.MinValue.
        /// </summary>
        private DateTime _create_time;
        private DateTime _update_time;

        /// <summary>
        /// NUMBER is a plain auto-property with no change notification; the rule tests expect it to
        /// be the row's position in the last load, counting from 1.
        /// </summary>
        [DisplayName(" ")]
        public int NUMBER
        {
            get;
            set;
        }
        [Browsable(false)]
        public Tblweekly_learn_info otblweekly_learn_info
        {
            get { return this; }
        }
        [Browsable(false)]
        public String key
        {
            get { return weekly_learn_info_id; }
        }
        [DisplayName("주간학습ID")]
        [ReadOnly(true)]
        public string weekly_learn_info_id
        {
            get
            {
                return _weekly_learn_info_id;
            }
            set
            {
                // Returning on an equal value keeps a repeated assignment from raising
                // PropertyChanged; string == compares contents, so null equals null.
                if (_weekly_learn_info_id == value)
                {
                    return;
                }
                _weekly_learn_info_id = value;
                OnPropertyChanged("weekly_learn_info_id");
            }
        }
        /// <summary>
        /// monthly_learn_info_id links the week to its monthly record; the weekly test saves only
        /// this link and expects user_id to come back from that monthly record on load.
        /// </summary>
        [DisplayName("월간학습ID")]
        [ReadOnly(true)]
        public string monthly_learn_info_id
        {
            get
            {
                return _monthly_learn_info_id;
            }
            set
            {
                if (_monthly_learn_info_id == value)
                {
                    return;
                }
                _monthly_learn_info_id = value;
                OnPropertyChanged("monthly_learn_info_id");
            }
        }
        [DisplayName("사용자ID")]
        [ReadOnly(true)]
        public string user_id
        {
            get
            {
                return _user_id;
            }
            set
            {
                if (_user_id == value)
                {
                    return;
                }
                _user_id = value;
                OnPropertyChanged("user_id");
            }
        }
        [DisplayName("학습주")]
        [ReadOnly(true)]
        public string learn_week
        {
            get
            {
                return _learn_week;
            }
            set
            {
                if (_learn_week == value)
                {
                    return;
                }
                _learn_week = value;
                OnPropertyChanged("learn_week");
            }
        }
        /// <summary>
        /// The int setters compare by value, so setting 0 on a new record raises nothing, since 0
        /// is already the field's default.
        /// </summary>
        [DisplayName("학습시간")]
        [ReadOnly(true)]
        public int learning_time
        {
            get
            {
                return _learning_time;
            }
            set
            {
                if (_learning_time == value)
                {
                    return;
                }
                _learning_time = value;
                OnPropertyChanged("learning_time");
            }
        }
        [DisplayName("새로학습한단어")]
        [ReadOnly(true)]
        public int new_know_word
        {
            get
            {
                return _new_know_word;
            }
            set
            {
                if (_new_know_word == value)
                {
                    return;
                }
                _new_know_word = value;
                OnPropertyChanged("new_know_word");
            }
        }
        [DisplayName("정답률")]
        [ReadOnly(true)]
        public double exam_rate
        {
            get
            {
                return _exam_rate;
            }
            set
            {
                if (_exam_rate == value)
                {
                    return;
                }
                _exam_rate = value;
                OnPropertyChanged("exam_rate");
            }
        }
        [DisplayName("출석일")]
        [ReadOnly(true)]
        public int attendance_date
        {
            get
            {
                return _attendance_date;
            }
            set
            {
                if (_attendance_date == value)
                {
                    return;
                }
                _attendance_date = value;
                OnPropertyChanged("attendance_date");
            }
        }
        [DisplayName("비고")]
        [ReadOnly(true)]
        public string remark
        {
            get
            {
                return _remark;
            }
            set
            {
                if (_remark == value)
                {
                    return;
                }
                _remark = value;
                OnPropertyChanged("remark");
            }
        }
        [DisplayName("생성일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime create_time
        {
            get
            {
                return _create_time;
            }
            set
            {
                if (_create_time == value)
                {
                    return;
                }
                _create_time = value;
                OnPropertyChanged("create_time");
            }
        }
        [DisplayName("수정일")]
        [ReadOnly(true)]
        [Browsable(false)]
        public DateTime update_time
        {
            get
            {
                return _update_time;
            }
            set
            {
                if (_update_time == value)
                {
                    return;
                }
                _update_time = value;
                OnPropertyChanged("update_time");
            }
        }

        /// <summary>
        /// Removing before adding means a handler subscribed twice is stored once, so one change
        /// notifies it once; removing a handler never attached does nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this.propertyChanged -= value;
                this.propertyChanged += value;
            }
            remove
            {
                this.propertyChanged -= value;
            }
        }

        /// <summary>
        /// Backing delegate for the event; null while no handler is attached.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Public, so callers can raise a notification for any name without changing a value; the
        /// null check covers a record with no subscribers.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
