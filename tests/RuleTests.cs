/*
 * Checks the behaviour shared by the ColTbl collections against a live database: a refused query
 * or save comes back as false, saving an existing key overwrites that row, NUMBER restarts from 1
 * on every load, an empty or null id is filled in on first save, and record setters raise
 * PropertyChanged only for real changes. Ids reuse the TableTests run prefix so rows from
 * different runs stay apart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ServerUI.Database.data;
using Xunit;

namespace ServerUI.Database.Tests
{
    // The rules and error paths that the loads and saves rest on.
    public class RuleTests
    {
        /// <summary>
        /// Shares the prefix from TableTests so both classes' rows in one run carry the same
        /// marker.
        /// </summary>
        static readonly string Run = TableTests.Run;

        [Fact]
        public void RefusedSelectAndSaveReturnFalse()
        {
            ColTbluser users = new ColTbluser();
            // Both calls are expected to report failure through their result rather than throw: an
            // unknown column in the condition, and a user with no user_id.
            Assert.False(users.DB_SELECT("no_such_column = 1"));
            Assert.False(users.DB_UPDATEnINSERT(new Tbluser { name = "no key" }));
        }

        [Fact]
        public void SavingAnExistingKeyUpdatesThatRow()
        {
            ColTblpublishing_company companies = new ColTblpublishing_company();
            Assert.True(companies.DB_UPDATEnINSERT(new Tblpublishing_company { company_id = Run + "same", company_name = "Old", status = 1 }));
            // Same company_id with new values; the reload must find one row holding the second
            // save's name and status.
            Assert.True(companies.DB_UPDATEnINSERT(new Tblpublishing_company { company_id = Run + "same", company_name = "New", status = 2 }));

            Assert.True(companies.DB_SELECT("company_id = '" + Run + "same'"));
            Tblpublishing_company company = Assert.Single(companies.oLastTmpList);
            Assert.Equal("New", company.company_name);
            Assert.Equal(2, company.status);
        }

        [Fact]
        public void NumberCountsInReadOrderOnEachSelect()
        {
            ColTbldaily_learn_info days = new ColTbldaily_learn_info();
            foreach (string id in new[] { "n1", "n2", "n3" })
                Assert.True(days.DB_UPDATEnINSERT(new Tbldaily_learn_info { daily_learn_info_id = Run + id, user_id = Run + "numbered" }));

            Assert.True(days.DB_SELECT("user_id = '" + Run + "numbered'"));
            // Three rows give 1, 2, 3; the narrower second load over two of them gives 1, 2 again,
            // not 2, 3, so NUMBER is the position within the latest result.
            Assert.Equal(new[] { 1, 2, 3 }, days.oLastTmpList.Select(day => day.NUMBER));
            Assert.True(days.DB_SELECT("daily_learn_info_id IN ('" + Run + "n2', '" + Run + "n3')"));
            Assert.Equal(new[] { 1, 2 }, days.oLastTmpList.Select(day => day.NUMBER));
        }

        [Fact]
        public void SaveWithEmptyIdHandsBackTheNewIdAndASecondSaveUpdatesIt()
        {
            ColTblvoca_note notes = new ColTblvoca_note();
            // An empty id asks the save to create one and write it back to the passed object; the
            // second save then carries that id and must update, leaving a single row.
            Tblvoca_note note = new Tblvoca_note { voca_note_id = "", voca_unit_id = Run + "new-ids", type = "A" };
            Assert.True(notes.DB_UPDATEnINSERT(note));
            Assert.False(string.IsNullOrEmpty(note.voca_note_id));
            note.type = "B";
            Assert.True(notes.DB_UPDATEnINSERT(note));
            Assert.True(notes.DB_SELECT("voca_unit_id = '" + Run + "new-ids'"));
            Assert.Equal("B", Assert.Single(notes.oLastTmpList).type);

            ColTblvoca_unit units = new ColTblvoca_unit();
            Tblvoca_unit unit = new Tblvoca_unit { voca_unit_id = "", textbook_id = Run + "new-ids", title = "Old" };
            Assert.True(units.DB_UPDATEnINSERT(unit));
            unit.title = "New";
            Assert.True(units.DB_UPDATEnINSERT(unit));
            Assert.True(units.DB_SELECT("textbook_id = '" + Run + "new-ids'"));
            Assert.Equal(unit.voca_unit_id, Assert.Single(units.oLastTmpList).voca_unit_id);
            Assert.Equal("New", units.oLastTmpList[0].title);

            ColTbltextbook books = new ColTbltextbook();
            // Null is expected to behave like an empty id for textbooks.
            Tbltextbook book = new Tbltextbook { textbook_id = null, company_name = Run + "new-ids", title = "Old" };
            Assert.True(books.DB_UPDATEnINSERT(book));
            book.title = "New";
            Assert.True(books.DB_UPDATEnINSERT(book));
            Assert.True(books.DB_SELECT("company_name = '" + Run + "new-ids'"));
            Assert.Equal(book.textbook_id, Assert.Single(books.oLastTmpList).textbook_id);
            Assert.Equal("New", books.oLastTmpList[0].title);
        }

        [Fact]
        public void PropertyChangedIsRaisedOnceForARealChange()
        {
            Tbluser user = new Tbluser { name = "Kim" };
            List<string> raised = new List<string>();
            PropertyChangedEventHandler handler = (sender, e) => raised.Add(e.PropertyName);
            user.PropertyChanged += handler;
            // Attached twice on purpose; the expectation of a single entry depends on the event
            // accessor storing a handler only once.
            user.PropertyChanged += handler;

            user.name = "Kim";
            Assert.Empty(raised);
            user.name = "Lee";
            Assert.Equal(new[] { "name" }, raised);
        }
    }
}
