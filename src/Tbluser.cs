/*
 * Holds one user account row as a bindable object, where each column has a backing field and a
 * property whose setter raises PropertyChanged only when the value actually changes.
 * Component-model attributes shape how grids show it: DisplayName supplies the header text and
 * ReadOnly(true) marks the columns read-only. Browsable(false) hides the password, the timestamps
 * and the two helper properties. key exposes user_id for the dictionary that ColTbluser builds,
 * and NUMBER carries the row position ColTbluser assigns during a load.
 */
using System;
using System.ComponentModel;

namespace ServerUI.Database.data
{
    public class Tbluser : INotifyPropertyChanged
    {
        private const string tableName = "USER";

        private string _user_id;
        private string _password;
        private string _authority_level;
        private string _name;
        private string _email;
        private int _status;
        private DateTime _logintime;
        private string _remark;
        private DateTime _create_time;
        private DateTime _update_time;

        [Browsable(false)]
        public Tbluser oTbluser
        {
            // Returns the instance itself, so a binding can reach the whole row object through a
            // property path.
            get { return this; }
        }

        [Browsable(false)]
        public string key
        {
            // Mirrors user_id, so it is null until user_id is set, and ColTbluser uses it as the
            // dictionary key.
            get { return user_id; }
        }

        [DisplayName("아이디")]
        [ReadOnly(true)]
        public string user_id
        {
            get { return _user_id; }
            set
            {
                // Strings compare by value, so assigning the same text, or null over null, raises
                // no event.
                if (_user_id == value)
                    return;

                _user_id = value;
                OnPropertyChanged("user_id");
            }
        }

        [DisplayName("비밀번호")]
        [ReadOnly(true)]
        [Browsable(false)]
        public string password
        {
            get { return _password; }
            set
            {
                if (_password == value)
                    return;

                _password = value;
                OnPropertyChanged("password");
            }
        }

        [DisplayName("관리자")]
        [ReadOnly(true)]
        public string authority_level
        {
            get { return _authority_level; }
            set
            {
                if (_authority_level == value)
                    return;

                _authority_level = value;
                OnPropertyChanged("authority_level");
            }
        }

        [DisplayName("이름")]
        [ReadOnly(true)]
        public string name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;

                _name = value;
                OnPropertyChanged("name");
            }
        }

        [DisplayName("이메일")]
        [ReadOnly(true)]
        public string email
        {
            get { return _email; }
            set
            {
                if (_email == value)
                    return;

                _email = value;
                OnPropertyChanged("email");
            }
        }

        [DisplayName("상태")]
        [ReadOnly(true)]
        public int status
        {
            get { return _status; }
            set
            {
                if (_status == value)
                    return;

                _status = value;
                OnPropertyChanged("status");
            }
        }

        [DisplayName("마지막로그인")]
        [ReadOnly(true)]
        public DateTime logintime
        {
            get { return _logintime; }
            set
            {
                // DateTime equality compares ticks only, so the same instant with a different Kind
                // counts as equal and raises no event.
                if (_logintime == value)
                    return;

                _logintime = value;
                OnPropertyChanged("logintime");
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

        /// <summary>
        /// Backing delegate for the custom event accessors below.
        /// </summary>
        PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Removing before adding keeps each handler in the list at most once. Subscribing
                // the same handler twice still yields one call per change, and a single removal
                // detaches it fully.
                propertyChanged -= value;
                propertyChanged += value;
            }
            remove { propertyChanged -= value; }
        }

        public void OnPropertyChanged(string propertyName)
        {
            // Raising is skipped when nobody has subscribed. Handlers run synchronously on the
            // thread that called the setter.
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The blank DisplayName gives the row-number column an empty header. NUMBER is a plain
        /// auto-property, so changing it raises no PropertyChanged.
        /// </summary>
        [DisplayName(" ")]
        public int NUMBER { get; set; }

    }
}
