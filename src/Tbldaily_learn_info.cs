/*
 * Represents one daily_learn_info row as an object that notifies listeners. Each column property's
 * setter stores the new value and raises PropertyChanged with the property's name, unless the
 * value is unchanged. ColTbldaily_learn_info creates these, fills them in FillRecord and indexes
 * them by key. System.ComponentModel attributes give display names, mark properties read-only, and
 * hide key, the self-reference and the timestamps from components that honor BrowsableAttribute.
 */
using System;
using System.ComponentModel;

namespace ServerUI.Database.data
{
	/// <summary>
	/// Tbldaily_learn_info에 대한 요약 설명입니다.
	/// </summary>
	public class Tbldaily_learn_info : INotifyPropertyChanged
	{
		private const string tableName = "daily_learn_info";

		private string _daily_learn_info_id;

		private string _weekly_learn_info_id;

		private string _user_id;

		private DateTime _learn_day;

		private int _learning_time;

		private int _new_know_word;

		private double _exam_rate;

		private string _remark;

		private DateTime _create_time;

		private DateTime _update_time;


		// Class Property
		[Browsable(false)] 
		public Tbldaily_learn_info otbldaily_learn_info { get { return this; } }

		// Key 
		[Browsable(false)] 
		public string key { get { return daily_learn_info_id; } }


		/// <summary>
		/// The id doubles as key, so changing it after DB_SELECT leaves the record under its old id
		/// in the collection's dictionary.
		/// </summary>
		[DisplayName("일일학습ID")]
		[ReadOnly(true)]
		public string daily_learn_info_id
		{
			get { return _daily_learn_info_id; }
			set
			{
				// String == compares contents, so assigning an equal string, or null over null,
				// raises no event.
				if (_daily_learn_info_id == value) { return; }

				_daily_learn_info_id = value;

				OnPropertyChanged("daily_learn_info_id");
			}
		}


		[DisplayName("주간학습ID")]
		[ReadOnly(true)]
		public string weekly_learn_info_id
		{
			get { return _weekly_learn_info_id; }
			set
			{
				if (_weekly_learn_info_id == value) { return; }

				_weekly_learn_info_id = value;

				OnPropertyChanged("weekly_learn_info_id");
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


		[DisplayName("학습일")]
		[ReadOnly(true)]
		public DateTime learn_day
		{
			get { return _learn_day; }
			set
			{
				// DateTime equality compares ticks only, so a value that differs just in Kind is
				// treated as unchanged.
				if (_learn_day == value) { return; }

				_learn_day = value;

				OnPropertyChanged("learn_day");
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
				// Because NaN never equals NaN, assigning NaN over NaN still raises
				// PropertyChanged.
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
		/// Removing before adding keeps at most one copy of a handler, so subscribing it twice
		/// still gives one call per change.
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
			if (propertyChanged != null)
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// NUMBER is an auto-property with a blank display name; setting it raises no
		/// PropertyChanged.
		/// </summary>
		[DisplayName(" ")]
		public int NUMBER { get; set; }


	}
}
