/*
 * Represents one publishing company row as properties that grids can bind to. Each setter except
 * NUMBER's skips equal values and otherwise stores the new value and raises PropertyChanged.
 * ColTblpublishing_company creates these objects, sets NUMBER and fills the rest through the
 * setters. The event accessors keep each handler registered once.
 */
using System;
using System.ComponentModel;

namespace ServerUI.Database.data
{
    public class Tblpublishing_company : INotifyPropertyChanged
    {
        //table name
        private const string tableName = "publishing_company";
        //id
        private string _company_id;
        private string _company_name;
        private string _email;
        private int _status;
        private string _phone_number;
        private string _remark;
        private DateTime _create_time;
        private DateTime _update_time;

        /// <summary>
        /// ColTblpublishing_company.DB_SELECT sets this to the 1-based row position. It raises no
        /// PropertyChanged.
        /// </summary>
        [DisplayName(" ")]
        public int NUMBER
        {
            get;
            set;
        }
        /// <summary>
        /// Returns this instance; Browsable(false) hides it from grids.
        /// </summary>
        [Browsable(false)]
        public Tblpublishing_company oTblpublishing_company
        {
            get { return this; }
        }
        /// <summary>
        /// ColTblpublishing_company uses this as its dictionary key, so within one loaded result it
        /// must be non-null and unique.
        /// </summary>
        [Browsable(false)]
        public String key
        {
            get { return company_id; }
        }
        /// <summary>
        /// ReadOnly(true) affects grids and designers only, not assignments from code.
        /// </summary>
        [DisplayName("출판사ID")]
        [ReadOnly(true)]
        public string company_id
        {
            get
            {
                return _company_id;
            }
            set
            {
                // String comparison is by value; an equal id leaves the field and listeners
                // untouched.
                if (_company_id == value)
                {
                    return;
                }
                _company_id = value;
                OnPropertyChanged("company_id");
            }
        }
        [DisplayName("출판사이름")]
        [ReadOnly(true)]
        public string company_name
        {
            get
            {
                return _company_name;
            }
            set
            {
                if (_company_name == value)
                {
                    return;
                }
                _company_name = value;
                OnPropertyChanged("company_name");
            }
        }
        [DisplayName("e-mail")]
        [ReadOnly(true)]
        public string email
        {
            get
            {
                return _email;
            }
            set
            {
                if (_email == value)
                {
                    return;
                }
                _email = value;
                OnPropertyChanged("email");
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
                // A status equal to the current one raises no event; ColTblpublishing_company sets
                // status only when the column is not DBNull.
                if (_status == value)
                {
                    return;
                }
                _status = value;
                OnPropertyChanged("status");
            }
        }
        [DisplayName("전화번호")]
        [ReadOnly(true)]
        public string phone_number
        {
            get
            {
                return _phone_number;
            }
            set
            {
                if (_phone_number == value)
                {
                    return;
                }
                _phone_number = value;
                OnPropertyChanged("phone_number");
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
        /// The timestamps are hidden from grids but still filled by FillRecord.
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
                // DateTime equality uses ticks only and ignores Kind.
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
        /// The remove-then-add in add prevents double registration of one handler. Removing an
        /// absent handler is harmless.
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

        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Passes this object as sender, with the given name in the event arguments.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
