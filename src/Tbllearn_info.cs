/*
 * Holds one learn_info row for binding. Each column property's setter skips equal values and
 * otherwise stores the value and raises PropertyChanged under the property's name.
 * ColTbllearn_info builds these from its reader and keys them by learn_info_id through key.
 * Attributes from System.ComponentModel supply display names and read-only flags, and they keep
 * the helper members and both timestamps out of components that honor BrowsableAttribute.
 */
using System;
using System.ComponentModel;

namespace ServerUI.Database.data
{
	/// <summary>
	/// Tbllearn_info에 대한 요약 설명입니다.
	/// </summary>
	public class Tbllearn_info : INotifyPropertyChanged
	{
		private const string tableName = "learn_info";

		private string _learn_info_id;

		private string _day_learn_info_id;

		private string _voca_note_id;

		private string _user_id;

		private int _learning_time;

		private int _new_know_word;

		private double _exam_rate;

		private string _remark;

		private DateTime _create_time;

		private DateTime _update_time;


		// Class Property
		[Browsable(false)] 
		public Tbllearn_info otbllearn_info { get { return this; } }

		// Key 
		[Browsable(false)] 
		public string key { get { return learn_info_id; } }


		/// <summary>
		/// Changing learn_info_id also changes key, leaving any dictionary entry made by DB_SELECT
		/// under the old value.
		/// </summary>
		[DisplayName("학습ID")]
		[ReadOnly(true)]
		public string learn_info_id
		{
			get { return _learn_info_id; }
			set
			{
				// Equality is by string contents; an equal value returns early with no
				// notification.
				if (_learn_info_id == value) { return; }

				_learn_info_id = value;

				OnPropertyChanged("learn_info_id");
			}
		}


		[DisplayName("일일학습ID")]
		[ReadOnly(true)]
		public string day_learn_info_id
		{
			get { return _day_learn_info_id; }
			set
			{
				if (_day_learn_info_id == value) { return; }

				_day_learn_info_id = value;

				OnPropertyChanged("day_learn_info_id");
			}
		}


		[DisplayName("노트ID")]
		[ReadOnly(true)]
		public string voca_note_id
		{
			get { return _voca_note_id; }
			set
			{
				if (_voca_note_id == value) { return; }

				_voca_note_id = value;

				OnPropertyChanged("voca_note_id");
			}
		}


		[DisplayName("사용자ID")]
		[ReadOnly(true)]
		public string user_id
		{
			get { return _user_id; }
			set
			{
				if (_user_id == value) { return; }

				_user_id = value;

				OnPropertyChanged("user_id");
			}
		}


		[DisplayName("학습시간")]
		[ReadOnly(true)]
		public int learning_time
		{
			get { return _learning_time; }
			set
			{
				if (_learning_time == value) { return; }

				_learning_time = value;

				OnPropertyChanged("learning_time");
			}
		}


		[DisplayName("새로학습한단어")]
		[ReadOnly(true)]
		public int new_know_word
		{
			get { return _new_know_word; }
			set
			{
				if (_new_know_word == value) { return; }

				_new_know_word = value;

				OnPropertyChanged("new_know_word");
			}
		}


		[DisplayName("정답률")]
		[ReadOnly(true)]
		public double exam_rate
		{
			get { return _exam_rate; }
			set
			{
				// NaN compared with == is never equal, so reassigning NaN still notifies.
				if (_exam_rate == value) { return; }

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
				if (_remark == value) { return; }

				_remark = value;

				OnPropertyChanged("remark");
			}
		}


		[DisplayName("생성일")]
		[ReadOnly(true), Browsable(false)]
		public DateTime create_time
		{
			get { return _create_time; }
			set
			{
				// DateTime == ignores Kind, so local and UTC values with the same ticks count as
				// unchanged.
				if (_create_time == value) { return; }

				_create_time = value;

				OnPropertyChanged("create_time");
			}
		}


		[DisplayName("수정일")]
		[ReadOnly(true), Browsable(false)]
		public DateTime update_time
		{
			get { return _update_time; }
			set
			{
				if (_update_time == value) { return; }

				_update_time = value;

				OnPropertyChanged("update_time");
			}
		}


		// 속성변경이벤트
		private PropertyChangedEventHandler propertyChanged;
		/// <summary>
		/// The add accessor removes the handler before adding it, so one handler is held at most
		/// once; remove takes out that single copy.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			// 재정의
			add { propertyChanged -= value; propertyChanged += value; }
			remove { propertyChanged -= value; }
		}

		// 호출
		public void OnPropertyChanged(string propertyName)
		{
			// Nothing is raised while no handler is subscribed; the method is public, so callers
			// may raise a notice for any name.
			if (propertyChanged != null)
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Not a column: DB_SELECT sets this to the 1-based read position, and as an auto-property
		/// it sends no change notice.
		/// </summary>
		[DisplayName(" ")]
		public int NUMBER { get; set; }


	}
}
