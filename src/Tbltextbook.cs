/*
 * Represents one textbook row as bindable properties. ColTbltextbook fills instances from the
 * reader and writes textbook_id back after a save. Each setter except NUMBER's compares the
 * incoming value with the stored one and, only when they differ, stores it and raises
 * PropertyChanged with the property name. ComponentModel attributes set grid labels, hide the
 * self-reference, key and timestamps, and mark the fields read-only for editors. The event
 * accessors let each handler subscribe once.
 */
using System;
using System.ComponentModel;

namespace ServerUI.Database.data
{
    public class Tbltextbook : INotifyPropertyChanged
    {
        //table name
        private const string tableName = "TEXTBOOK";
        //id
        private string _textbook_id;
        private string _title;
        private DateTime _publishing_date;
        private string _company_name;
        private string _school;
        private string _grade;
        private int _word_number;
        private int _status;
        private string _remark;
        private DateTime _create_time;
        private DateTime _update_time;

        /// <summary>
        /// Set by ColTbltextbook.DB_SELECT to the row's 1-based position. Changing it raises no
        /// PropertyChanged.
        /// </summary>
        [DisplayName(" ")]
        public int NUMBER
        {
            get;
            set;
        }
        /// <summary>
        /// Returns the instance itself and is hidden from grids by Browsable(false).
        /// </summary>
        [Browsable(false)]
        public Tbltextbook otbltextbook
        {
            get { return this; }
        }
        /// <summary>
        /// Key for ColTbltextbook's dictionary; DB_SELECT fails when two rows share it or it is
        /// null. It follows textbook_id without its own notification.
        /// </summary>
        [Browsable(false)]
        public String key
        {
            get { return textbook_id; }
        }
        /// <summary>
        /// ColTbltextbook.DB_UPDATEnINSERT assigns this from the procedure's output. A changed id
        /// raises PropertyChanged for textbook_id, while listeners to key hear nothing.
        /// </summary>
        [DisplayName("교과서ID")]
        [ReadOnly(true)]
        public string textbook_id
        {
            get
            {
                return _textbook_id;
            }
            set
            {
                if (_textbook_id == value)
                {
                    return;
                }
                _textbook_id = value;
                OnPropertyChanged("textbook_id");
            }
        }
        [DisplayName("제목")]
        [ReadOnly(true)]
        public string title
        {
            get
            {
                return _title;
            }
            set
            {
                if (_title == value)
                {
                    return;
                }
                _title = value;
                OnPropertyChanged("title");
            }
        }
        /// <summary>
        /// Non-nullable, so a record whose date column was DBNull shows DateTime.MinValue.
        /// </summary>
        [DisplayName("출판일")]
        [ReadOnly(true)]
        public DateTime publishing_date
        {
            get
            {
                return _publishing_date;
            }
            set
            {
                // DateTime == compares ticks and ignores Kind, so a value that differs only in
                // Kind is treated as unchanged.
                if (_publishing_date == value)
                {
                    return;
                }
                _publishing_date = value;
                OnPropertyChanged("publishing_date");
            }
        }
        [DisplayName("출판사")]
        [ReadOnly(true)]
        public string company_name
        {
            get
            {
                return _company_name;
            }
            set
            {
                // Value comparison of strings; reassigning an equal name from another source
                // raises nothing.
                if (_company_name == value)
                {
                    return;
                }
                _company_name = value;
                OnPropertyChanged("company_name");
            }
        }
        [DisplayName("학교")]
        [ReadOnly(true)]
        public string school
        {
            get
            {
                return _school;
            }
            set
            {
                if (_school == value)
                {
                    return;
                }
                _school = value;
                OnPropertyChanged("school");
            }
        }
        [DisplayName("학년")]
        [ReadOnly(true)]
        public string grade
        {
            get
            {
                return _grade;
            }
            set
            {
                if (_grade == value)
                {
                    return;
                }
                _grade = value;
                OnPropertyChanged("grade");
            }
        }
        /// <summary>
        /// Filled through Convert.ToInt32, so any numeric column type that fits in an int is
        /// accepted.
        /// </summary>
        [DisplayName("단어수")]
        [ReadOnly(true)]
        public int word_number
        {
            get
            {
                return _word_number;
            }
            set
            {
                // Int equality; setting the current count again is a no-op with no event.
                if (_word_number == value)
                {
                    return;
                }
                _word_number = value;
                OnPropertyChanged("word_number");
            }
        }
        [DisplayName("상태")]
        [ReadOnly(true)]
        public int status
        {
            get
            {
                return _status;
            }
            set
            {
                if (_status == value)
                {
                    return;
                }
                _status = value;
                OnPropertyChanged("status");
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
        /// <summary>
        /// Browsable(false) hides both timestamps from grids; they are still set from the reader
        /// when not DBNull.
        /// </summary>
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
        /// add first removes the handler, so a second subscription of the same delegate leaves a
        /// single registration.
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
        /// Single backing delegate for all property notifications on this record.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Public so code outside the setters can announce a change. Does nothing when no handler
        /// is registered.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
