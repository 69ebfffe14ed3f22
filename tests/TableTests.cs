/*
 * Runs one test per record class against the database named by the ServerUI connection string.
 * Each test saves a fully filled record and a sparse one through a fresh collection, loads them
 * back with one condition that should match exactly the two, checks the count in oLastTmpList, and
 * then reads each record out of oDictionary by its key to compare the column values. The weekly
 * and learn tests first save a parent row, because their loads filter on a user_id that only the
 * parent carries.
 */
using System;
using ServerUI.Database.data;
using Xunit;

namespace ServerUI.Database.Tests
{
    // One test a table: two records saved through DB_UPDATEnINSERT and loaded back through DB_SELECT.
    // Ids start with a prefix of their own on each run, so runs on one database never meet.
    public class TableTests
    {
        /// <summary>
        /// Eight hex characters from a new Guid, fixed once per test run; every id and filter value
        /// is built on it, and RuleTests reuses it.
        /// </summary>
        internal static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void User()
        {
            ColTbluser users = new ColTbluser();
            Assert.True(users.DB_UPDATEnINSERT(new Tbluser { user_id = Run + "u1", password = "pw", authority_level = "admin", name = "Kim", email = "kim@example.com", status = 1, remark = "first" }));
            // The sparse record leaves most columns unset, and the save is still expected to
            // succeed.
            Assert.True(users.DB_UPDATEnINSERT(new Tbluser { user_id = Run + "u2", name = "Lee", status = 2 }));

            // LIKE with the prefix and u% matches only this run's two users.
            Assert.True(users.DB_SELECT("user_id LIKE '" + Run + "u%'"));
            Assert.Equal(2, users.oLastTmpList.Count);
            // oDictionary is keyed by user_id, so each saved record can be found without relying
            // on load order.
            Tbluser kim = users.oDictionary[Run + "u1"];
            Assert.Equal(new[] { "pw", "admin", "Kim", "kim@example.com", "first" }, new[] { kim.password, kim.authority_level, kim.name, kim.email, kim.remark });
            Assert.Equal(1, kim.status);
            Assert.Equal(2, users.oDictionary[Run + "u2"].status);
            // create_time was never set before saving, so a non-MinValue time must have come from
            // the database.
            Assert.NotEqual(DateTime.MinValue, kim.create_time);
        }

        [Fact]
        public void UserInfo()
        {
            ColTbluser_info infos = new ColTbluser_info();
            // total_learn_time is a DateTime here, with seconds, so the check needs the full time
            // to survive the round trip.
            DateTime learned = new DateTime(2026, 1, 2, 3, 4, 5);
            Assert.True(infos.DB_UPDATEnINSERT(new Tbluser_info { user_id = Run + "i1", nickname = "kimmy", school = "Hana", grade = "3", total_learn_time = learned, total_attendance_date = 12, total_know_word = 340, exam_rate = 0.75, remark = "r" }));
            // The second record sets only nickname, leaving the numbers at zero and the time at
            // DateTime.MinValue before saving.
            Assert.True(infos.DB_UPDATEnINSERT(new Tbluser_info { user_id = Run + "i2", nickname = "lee" }));

            Assert.True(infos.DB_SELECT("user_id LIKE '" + Run + "i%'"));
            Assert.Equal(2, infos.oLastTmpList.Count);
            Tbluser_info kim = infos.oDictionary[Run + "i1"];
            Assert.Equal(new[] { "kimmy", "Hana", "3", "r" }, new[] { kim.nickname, kim.school, kim.grade, kim.remark });
            Assert.Equal(learned, kim.total_learn_time);
            Assert.Equal(12, kim.total_attendance_date);
            Assert.Equal(340, kim.total_know_word);
            // 0.75 is exact in binary, so an exact double comparison is fair.
            Assert.Equal(0.75, kim.exam_rate);
            Assert.Equal("lee", infos.oDictionary[Run + "i2"].nickname);
            // user_info's FillRecord reads its key as "USER_ID", and reads the times the database keeps.
            Assert.Equal(Run + "i1", kim.user_id);
            Assert.NotEqual(DateTime.MinValue, kim.create_time);
            Assert.NotEqual(DateTime.MinValue, kim.update_time);
        }

        [Fact]
        public void Voca()
        {
            ColTblvoca words = new ColTblvoca();
            // Both words share one voca_note_id, so the load by note returns both.
            Assert.True(words.DB_UPDATEnINSERT(new Tblvoca { voca_note_id = Run + "n", word = "apple", mean = "사과", word_class = "noun", overlapping_number = 2, importance_level = 3, sentences_example = "An apple a day." }));
            Assert.True(words.DB_UPDATEnINSERT(new Tblvoca { voca_note_id = Run + "n", word = "run", mean = "달리다", word_class = "verb" }));

            Assert.True(words.DB_SELECT("voca_note_id = '" + Run + "n'"));
            // Count is two rather than more because the note id carries the run prefix.
            Assert.Equal(2, words.oLastTmpList.Count);
            // Voca records are looked up by the note id, an underscore and the word, as in the
            // prefix followed by n_apple.
            Tblvoca apple = words.oDictionary[Run + "n_apple"];
            Assert.Equal(new[] { "사과", "noun", "An apple a day." }, new[] { apple.mean, apple.word_class, apple.sentences_example });
            Assert.Equal(2, apple.overlapping_number);
            Assert.Equal(3, apple.importance_level);
            Assert.Equal("verb", words.oDictionary[Run + "n_run"].word_class);
        }

        [Fact]
        public void VocaNote()
        {
            ColTblvoca_note notes = new ColTblvoca_note();
            // Both notes sit in one unit, which is the filter for the load.
            Assert.True(notes.DB_UPDATEnINSERT(new Tblvoca_note { voca_note_id = Run + "n1", voca_unit_id = Run + "unit", word_number = 20, type = "A", remark = "r" }));
            Assert.True(notes.DB_UPDATEnINSERT(new Tblvoca_note { voca_note_id = Run + "n2", voca_unit_id = Run + "unit", word_number = 30, type = "B" }));

            Assert.True(notes.DB_SELECT("voca_unit_id = '" + Run + "unit'"));
            Assert.Equal(2, notes.oLastTmpList.Count);
            Tblvoca_note first = notes.oDictionary[Run + "n1"];
            Assert.Equal(new[] { "A", "r" }, new[] { first.type, first.remark });
            Assert.Equal(20, first.word_number);
            Assert.Equal(30, notes.oDictionary[Run + "n2"].word_number);
        }

        [Fact]
        public void VocaUnit()
        {
            ColTblvoca_unit units = new ColTblvoca_unit();
            Assert.True(units.DB_UPDATEnINSERT(new Tblvoca_unit { voca_unit_id = Run + "v1", textbook_id = Run + "book", title = "Lesson 1", word_number = 25, type = "A" }));
            Assert.True(units.DB_UPDATEnINSERT(new Tblvoca_unit { voca_unit_id = Run + "v2", textbook_id = Run + "book", title = "Lesson 2", word_number = 35 }));

            // Both units share one textbook_id, which is the filter, and the second leaves type
            // unset.
            Assert.True(units.DB_SELECT("textbook_id = '" + Run + "book'"));
            Assert.Equal(2, units.oLastTmpList.Count);
            Tblvoca_unit first = units.oDictionary[Run + "v1"];
            Assert.Equal(new[] { "Lesson 1", "A" }, new[] { first.title, first.type });
            Assert.Equal(25, first.word_number);
            Assert.Equal("Lesson 2", units.oDictionary[Run + "v2"].title);
        }

        [Fact]
        public void Textbook()
        {
            ColTbltextbook books = new ColTbltextbook();
            // Only the date part is set, so the equality check holds only if the value comes back
            // as that same midnight.
            DateTime published = new DateTime(2025, 3, 1);
            Assert.True(books.DB_UPDATEnINSERT(new Tbltextbook { textbook_id = Run + "t1", title = "English 1", publishing_date = published, company_name = Run + "press", school = "middle", grade = "1", word_number = 300, status = 1 }));
            // The second book omits the date and word count; only its grade is checked back.
            Assert.True(books.DB_UPDATEnINSERT(new Tbltextbook { textbook_id = Run + "t2", title = "English 2", company_name = Run + "press", grade = "2" }));

            // Filtering on company_name rather than id relies on the run prefix being part of the
            // name.
            Assert.True(books.DB_SELECT("company_name = '" + Run + "press'"));
            Assert.Equal(2, books.oLastTmpList.Count);
            Tbltextbook first = books.oDictionary[Run + "t1"];
            Assert.Equal(new[] { "English 1", "middle", "1" }, new[] { first.title, first.school, first.grade });
            Assert.Equal(published, first.publishing_date);
            Assert.Equal(300, first.word_number);
            Assert.Equal("2", books.oDictionary[Run + "t2"].grade);
        }

        [Fact]
        public void PublishingCompany()
        {
            ColTblpublishing_company companies = new ColTblpublishing_company();
            // phone_number is saved only on the first company and checked only there.
            Assert.True(companies.DB_UPDATEnINSERT(new Tblpublishing_company { company_id = Run + "c1", company_name = "Hana", email = "hana@example.com", status = 1, phone_number = "02-123-4567" }));
            Assert.True(companies.DB_UPDATEnINSERT(new Tblpublishing_company { company_id = Run + "c2", company_name = "Dul", status = 2 }));

            // LIKE with the prefix and c% matches only this run's two companies.
            Assert.True(companies.DB_SELECT("company_id LIKE '" + Run + "c%'"));
            Assert.Equal(2, companies.oLastTmpList.Count);
            Tblpublishing_company hana = companies.oDictionary[Run + "c1"];
            Assert.Equal(new[] { "Hana", "hana@example.com", "02-123-4567" }, new[] { hana.company_name, hana.email, hana.phone_number });
            Assert.Equal(2, companies.oDictionary[Run + "c2"].status);
        }

        [Fact]
        public void MonthlyLearnInfo()
        {
            ColTblmonthly_learn_info months = new ColTblmonthly_learn_info();
            // exam_rate goes in with five decimal places so the load-time rounding becomes
            // visible.
            Assert.True(months.DB_UPDATEnINSERT(new Tblmonthly_learn_info { monthly_learn_info_id = Run + "m1", user_id = Run + "kim", learn_month = "2026-01", learning_time = 600, new_know_word = 40, exam_rate = 0.12345, attendance_date = 20 }));
            Assert.True(months.DB_UPDATEnINSERT(new Tblmonthly_learn_info { monthly_learn_info_id = Run + "m2", user_id = Run + "kim", learn_month = "2026-02" }));

            // Both monthly rows share the user, so filtering on user_id returns them together.
            Assert.True(months.DB_SELECT("user_id = '" + Run + "kim'"));
            Assert.Equal(2, months.oLastTmpList.Count);
            Tblmonthly_learn_info first = months.oDictionary[Run + "m1"];
            Assert.Equal("2026-01", first.learn_month);
            Assert.Equal(new[] { 600, 40, 20 }, new[] { first.learning_time, first.new_know_word, first.attendance_date });
            Assert.Equal(0.123, first.exam_rate);  // rounded to three places on load
            Assert.Equal("2026-02", months.oDictionary[Run + "m2"].learn_month);
        }

        [Fact]
        public void WeeklyLearnInfo()
        {
            // The parent monthly row carries user_id; the weekly rows only point at it through
            // monthly_learn_info_id.
            Assert.True(new ColTblmonthly_learn_info().DB_UPDATEnINSERT(new Tblmonthly_learn_info { monthly_learn_info_id = Run + "wm", user_id = Run + "lee" }));
            ColTblweekly_learn_info weeks = new ColTblweekly_learn_info();
            Assert.True(weeks.DB_UPDATEnINSERT(new Tblweekly_learn_info { weekly_learn_info_id = Run + "w1", monthly_learn_info_id = Run + "wm", learn_week = "2026-W01", learning_time = 120, new_know_word = 10, exam_rate = 0.25, attendance_date = 5 }));
            Assert.True(weeks.DB_UPDATEnINSERT(new Tblweekly_learn_info { weekly_learn_info_id = Run + "w2", monthly_learn_info_id = Run + "wm", learn_week = "2026-W02" }));

            // Weekly rows were saved without a user_id, yet the load filters on one and the check
            // below expects it filled in, so the test relies on the load taking user_id from the
            // linked monthly row.
            Assert.True(weeks.DB_SELECT("user_id = '" + Run + "lee'"));
            Assert.Equal(2, weeks.oLastTmpList.Count);
            Tblweekly_learn_info first = weeks.oDictionary[Run + "w1"];
            Assert.Equal(new[] { Run + "wm", "2026-W01", Run + "lee" }, new[] { first.monthly_learn_info_id, first.learn_week, first.user_id });
            Assert.Equal(new[] { 120, 10, 5 }, new[] { first.learning_time, first.new_know_word, first.attendance_date });
            Assert.Equal(0.25, first.exam_rate);
            Assert.Equal("2026-W02", weeks.oDictionary[Run + "w2"].learn_week);
        }

        [Fact]
        public void DailyLearnInfo()
        {
            ColTbldaily_learn_info days = new ColTbldaily_learn_info();
            DateTime day = new DateTime(2026, 1, 5);
            // The weekly id here is only a shared value to filter on; no weekly row is saved for
            // it.
            Assert.True(days.DB_UPDATEnINSERT(new Tbldaily_learn_info { daily_learn_info_id = Run + "d1", weekly_learn_info_id = Run + "w", user_id = Run + "park", learn_day = day, learning_time = 30, new_know_word = 4, exam_rate = 0.8 }));
            Assert.True(days.DB_UPDATEnINSERT(new Tbldaily_learn_info { daily_learn_info_id = Run + "d2", weekly_learn_info_id = Run + "w", user_id = Run + "park", learn_day = day.AddDays(1) }));

            Assert.True(days.DB_SELECT("weekly_learn_info_id = '" + Run + "w'"));
            Assert.Equal(2, days.oLastTmpList.Count);
            Tbldaily_learn_info first = days.oDictionary[Run + "d1"];
            Assert.Equal(Run + "park", first.user_id);
            Assert.Equal(day, first.learn_day);
            Assert.Equal(new[] { 30, 4 }, new[] { first.learning_time, first.new_know_word });
            Assert.Equal(0.8, first.exam_rate);
            // The second record is one day later, checking that each row keeps its own date.
            Assert.Equal(day.AddDays(1), days.oDictionary[Run + "d2"].learn_day);
        }

        [Fact]
        public void LearnInfo()
        {
            // The daily row holds the user_id that the learn_info load filters on.
            Assert.True(new ColTbldaily_learn_info().DB_UPDATEnINSERT(new Tbldaily_learn_info { daily_learn_info_id = Run + "ld", user_id = Run + "choi", learn_day = new DateTime(2026, 1, 6) }));
            ColTbllearn_info learns = new ColTbllearn_info();
            // voca_note_id is a literal without the prefix; only the load's user filter has to be
            // unique to this run.
            Assert.True(learns.DB_UPDATEnINSERT(new Tbllearn_info { learn_info_id = Run + "l1", day_learn_info_id = Run + "ld", voca_note_id = "note", learning_time = 15, new_know_word = 3, exam_rate = 0.9, remark = "r" }));
            Assert.True(learns.DB_UPDATEnINSERT(new Tbllearn_info { learn_info_id = Run + "l2", day_learn_info_id = Run + "ld", learning_time = 5 }));

            // The learn_info rows were saved without a user_id, so the load and the check below
            // rely on the linked daily row's user.
            Assert.True(learns.DB_SELECT("user_id = '" + Run + "choi'"));
            Assert.Equal(2, learns.oLastTmpList.Count);
            Tbllearn_info first = learns.oDictionary[Run + "l1"];
            Assert.Equal(new[] { Run + "ld", "note", Run + "choi", "r" }, new[] { first.day_learn_info_id, first.voca_note_id, first.user_id, first.remark });
            Assert.Equal(new[] { 15, 3 }, new[] { first.learning_time, first.new_know_word });
            Assert.Equal(0.9, first.exam_rate);
            // The second record only set learning_time; reading 5 back confirms it was stored as
            // its own row.
            Assert.Equal(5, learns.oDictionary[Run + "l2"].learning_time);
        }
    }
}
